/*
 * Synchronizes the locally stored gross/net year rows with the list delivered by the importer's
 * data service. ImportAsync fetches the service data and loads every stored row. It pairs the rows
 * with the imported items by ServiceId, sorts them into update, insert and delete sets, and writes
 * all three sets in one transaction.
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
using ALNEVEX.Core.Services.Calculators.Models;

namespace ALNEVEX.Core.Importers.Calculators
{
    #region GrossNetYearsImporter

    public class GrossNetYearsImporter : DataImporter<GrossNetYear>
    {
        #region ctor

        public GrossNetYearsImporter(IBMFDatabase db, IDataImporterServiceConfiguration config)
            : base(db, config)
        {
        }

        #endregion

        #region public methods

        public override async Task<bool> ImportAsync()
        {
            IEnumerable<GrossNetYear> importData = await service.GetData();

            // A null result from the service counts as a failed import: the method returns false
            // and leaves the table untouched. An empty sequence counts as a success and deletes
            // every stored row.
            bool success = (importData != null);

            if (success)
            {
                var importYears = importData.ToArray();

                var connection = await base.db.GetConnection();

                List<GrossNetYearEntity> entities = await connection.Table<GrossNetYearEntity>().ToListAsync();

                List<GrossNetYearEntity> updateEntities = new List<GrossNetYearEntity>();
                List<GrossNetYearEntity> insertEntities = new List<GrossNetYearEntity>();
                // Every stored row starts here, keyed by ServiceId, and each matched row is
                // removed below, so whatever remains was not delivered and gets deleted.
                // ToDictionary throws if two stored rows share a ServiceId.
                Dictionary<string, GrossNetYearEntity> deleteEntities = entities.ToDictionary(e => e.ServiceId);

                for (int order = 0; order < importYears.Length; order++)
                { 
                    var year = importYears[order];

                    var yearEntity = entities.FirstOrDefault(e => e.ServiceId == year.ServiceId);

                    if (yearEntity != null)
                    {
                        yearEntity.MapFromServiceGrossNetYear(year);
                        // Order is the item's index in the delivered sequence, so an import of A,
                        // B, C stores Order 0, 1 and 2, and an existing row takes its new position
                        // on every import.
                        yearEntity.Order = order;
                        updateEntities.Add(yearEntity);
                        deleteEntities.Remove(yearEntity.ServiceId);
                    }
                    else
                    {
                        yearEntity = new GrossNetYearEntity();
                        yearEntity.MapFromServiceGrossNetYear(year);
                        yearEntity.Order = order;
                        insertEntities.Add(yearEntity);
                    }
                }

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
}

#endregion
