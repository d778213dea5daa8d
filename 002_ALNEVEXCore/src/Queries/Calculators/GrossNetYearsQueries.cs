/*
 * Loads every gross/net year row through the shared database connection and returns them sorted by
 * Order in memory.
 */
using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ALNEVEX.Core.Queries.Calculators
{
    public class GrossNetYearsQueries : IGrossNetYearsQueries
    {
        private readonly IBMFDatabase _db;

        public GrossNetYearsQueries(IBMFDatabase db)
        {
            _db = db;
        }


        public async Task<IEnumerable<GrossNetYearEntity>> GetGrossNetYears()
        {
            var db = await _db.GetConnection();

            var query = db.Table<GrossNetYearEntity>();
            var items = await query.ToListAsync();
            // The sort runs after the whole table is read. OrderBy is stable, so rows with equal
            // Order keep the order the table returned.
            return items.OrderBy(e => e.Order);
        }
    }
}
