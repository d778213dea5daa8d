/*
 * Looks up duty-limit categories and the information office through the shared database
 * connection. The four key properties return fixed category key strings. GetDutyCategory loads one
 * category with its related rows, and GetInformationOffice returns a single office row.
 */
using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;
using System.Threading.Tasks;
using SQLite;
using SQLiteNetExtensionsAsync.Extensions;
using System.Linq;

namespace ALNEVEX.Core.Queries.Duty
{
    public class DutyInformationQueries : IDutyInformationQueries
    {
        private readonly IBMFDatabase _db;

        public string LimitsCategoryKey { get => "limits"; }
        public string ShoppingCategoryKey { get => "shopping"; }
        public string MoveCategoryKey { get => "move"; }
        public string CarCategoryKey { get => "car"; }

        #region Constructors

        public DutyInformationQueries(IBMFDatabase db)
        {
            _db = db;
        }

        #endregion

        #region IDutyInformationQueries

        public async Task<DutyLimitsEntity> GetDutyCategory(string categoryKey)
        {
            var db = await _db.GetConnection();

            // Passing true loads child relations recursively. The result is null when no category
            // has the key, and only the first match is kept when keys repeat.
            var item = (await db.GetAllWithChildrenAsync<DutyLimitsEntity>(e => 
                e.CategoryKey == categoryKey, true)).FirstOrDefault();

            return item;
        }

        public async Task<DutyInformationOfficeEntity> GetInformationOffice()
        {
            var db = await _db.GetConnection();

            // Returns null when the table is empty. With several rows, which one comes first is
            // not fixed, since no ordering is applied.
            var item = await db.Table<DutyInformationOfficeEntity>().FirstOrDefaultAsync();

            return item;
        }

        #endregion
    }
}
