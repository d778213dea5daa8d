using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace ALNEVEX.Core.Queries.Offices
{
    public class OfficesQueries : IOfficesQueries
    {
        private readonly IBMFDatabase _db;

        public OfficesQueries(IBMFDatabase db)
        {
            _db = db;
        }


        public async Task<IEnumerable<OfficeEntity>> GetOfficesForState(string stateId, CancellationToken cancellationToken = default)
        {
            var db = await _db.GetConnection();

            var query = db.Table<OfficeEntity>();

            // A null, empty or whitespace stateId skips the filter, so offices from every state
            // are returned.
            if (!string.IsNullOrWhiteSpace(stateId))
            {
                query = query.Where(o => o.State == stateId);
            }

            // No ordering is applied, so callers get rows in table order. A token cancelled while
            // the query ran throws instead of returning them.
            var offices = await query.ToListAsync();
            cancellationToken.ThrowIfCancellationRequested();
            return offices;
        }
    }
}
