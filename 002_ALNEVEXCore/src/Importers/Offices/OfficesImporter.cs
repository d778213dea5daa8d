/*
 * Downloads the office list from the offices service and matches it to the local office table by
 * Id. Matched rows are remapped and updated, offices not yet stored are inserted, and stored rows
 * missing from the download are deleted, all in one transaction. A null download returns false
 * without touching the database.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Core.Extensions;
using ALNEVEX.Core.Services.Offices;
using SQLiteNetExtensions.Extensions;

namespace ALNEVEX.Core.Importers.Offices
{
	public class OfficesImporter : IOfficesImporter
	{
		private readonly IBMFDatabase _db;
		private readonly IOfficesServiceConfiguration _config;

		public OfficesImporter(IBMFDatabase db, IOfficesServiceConfiguration config)
		{
			_db = db;
			_config = config;
		}

		public async Task<bool> ImportAsync()
		{
			var service = new OfficesService(_config);

			var importOffices = await service.GetOffices();

			var success = importOffices != null;
			if (success)
			{
				var connection = await _db.GetConnection();

				var entities = await connection.Table<OfficeEntity>().ToListAsync();

				var updateEntities = new List<OfficeEntity>();
				var insertEntities = new List<OfficeEntity>();
				// Starts with every stored row; each matched office is removed, so the rows left
				// over are the ones to delete.
				var deleteEntities = entities.ToDictionary(e => e.Id);

				foreach (var office in importOffices)
				{
					// Linear search for each office, so the cost grows with stored rows times
					// downloaded offices.
					var officeEntity = entities.FirstOrDefault(e => e.Id == office.Id);
					if (officeEntity != null)
					{
						officeEntity.MapFromServiceOffice(office);
						updateEntities.Add(officeEntity);
						deleteEntities.Remove(officeEntity.Id);
					}
					else
					{
						officeEntity = new OfficeEntity();
						officeEntity.MapFromServiceOffice(office);

						insertEntities.Add(officeEntity);
					}
				}
				void Action(SQLite.SQLiteConnection c)
				{
					c.UpdateAll(updateEntities);
					c.InsertAll(insertEntities);
					c.DeleteAll(deleteEntities.Values);
				}

				// Update, insert and delete commit together or roll back together.
				await connection.RunInTransactionAsync(Action);
			}
			return success;
		}
	}
}
