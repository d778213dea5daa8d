/*
 * Loads every overview row from the shared database connection and returns them sorted by
 * OverviewName in memory.
 */
using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ALNEVEX.Core.Queries.Overviews
{
    public class OverviewsQueries : IOverviewsQueries
    {
        private readonly IBMFDatabase _db;

        public OverviewsQueries(IBMFDatabase db)
        {
            _db = db;
        }


        public async Task<IEnumerable<OverviewEntity>> GetOverviews()
        {
            var db = await _db.GetConnection();

            var query = db.Table<OverviewEntity>();
            var items = await query.ToListAsync();
            // The default string comparer is used here, which is culture-sensitive and case-aware,
            // unlike the case-insensitive country sort.
            return items.OrderBy(e => e.OverviewName);
        }
    }
}
