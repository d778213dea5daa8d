/*
 * Keeps the stored overview rows in step with the overviews delivered by the data service,
 * matching them by OverviewName. Matched rows are refreshed from the service data, unmatched items
 * become new rows, and stored rows with no delivered counterpart are removed, all in a single
 * transaction. Unlike the gross/net year import, no ordering is recorded.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Threading.Tasks;

using SQLite;
using SQLiteNetExtensions;
using SQLiteNetExtensions.Extensions;

using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;

using ALNEVEX.Core.Extensions;

using ALNEVEX.Core.Importers.Common;

using ALNEVEX.Core.Services.Common;
using ALNEVEX.Core.Services.Overviews.Models;

namespace ALNEVEX.Core.Importers.Overviews
{
    #region OverviewsImporter

    public class OverviewsImporter : DataImporter<Overview>
    {
        #region ctor

        public OverviewsImporter(IBMFDatabase db, IDataImporterServiceConfiguration config)
            : base(db, config)
        {
        }

        #endregion

        #region public methods

        public override async Task<bool> ImportAsync()
        {
            IEnumerable<Overview> importData = await service.GetData();

            bool success = (importData != null);

            if (success)
            {
                var importOverviews = importData.ToArray();

                var connection = await base.db.GetConnection();

                List<OverviewEntity> entities = await connection.Table<OverviewEntity>().ToListAsync();

                List<OverviewEntity> updateEntities = new List<OverviewEntity>();
                List<OverviewEntity> insertEntities = new List<OverviewEntity>();
                // Every stored row begins as a deletion candidate keyed by OverviewName and leaves
                // this set once a delivered overview matches it.
                Dictionary<string, OverviewEntity> deleteEntities = entities.ToDictionary(e => e.OverviewName);

                foreach (var overview in importOverviews)
                {
                    var overviewEntity = entities.FirstOrDefault(e => e.OverviewName == overview.OverviewName);

                    if (overviewEntity != null)
                    {
                        overviewEntity.MapFromServiceOverview(overview);
                        // If the delivery lists the same stored OverviewName twice, this row is
                        // mapped twice and queued for update twice, while the second Remove simply
                        // finds nothing.
                        updateEntities.Add(overviewEntity);
                        deleteEntities.Remove(overviewEntity.OverviewName);
                    }
                    else
                    {
                        overviewEntity = new OverviewEntity();
                        overviewEntity.MapFromServiceOverview(overview);
                        insertEntities.Add(overviewEntity);
                    }
                }

                // Updates, inserts and deletes run inside one transaction, so if any of them
                // throws, none of the changes are kept.
                await connection.RunInTransactionAsync(c =>
                {
                    c.UpdateAll(updateEntities);
                    c.InsertAll(insertEntities);

                    c.DeleteAll(deleteEntities.Values);
                });
            }

            return success;
        }

        #endregion
    }

    #endregion
}
