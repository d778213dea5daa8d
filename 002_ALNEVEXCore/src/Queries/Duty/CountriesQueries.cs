/*
 * Reads all country rows through the shared database connection and returns them sorted by name in
 * memory.
 */
using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ALNEVEX.Core.Queries.Duty
{
    public class CountriesQueries : ICountriesQueries
    {
        private readonly IBMFDatabase _db;

        public CountriesQueries(IBMFDatabase db)
        {
            _db = db;
        }

        public async Task<IEnumerable<CountryEntity>> GetCountries()
        {
            var db = await _db.GetConnection();

            var query = db.Table<CountryEntity>();
            var items = await query.ToListAsync();
            // The comparer follows the current culture and ignores case, so the order can vary
            // with the device language, and names that differ only in case sort together.
            return items.OrderBy(e => e.Name, System.StringComparer.CurrentCultureIgnoreCase);
        }
    }
}
