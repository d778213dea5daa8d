/*
 * Fetches duty limit categories and the duty information office from the duty service and mirrors
 * both into local SQLite tables over one connection. ImportAsync starts the two imports together,
 * waits for the office import first, and waits for the limits import only if the office one
 * succeeded. The limits import flattens the nested category tree into rows with path-style ids,
 * then clears the table and reinserts every row in one transaction. The office import keeps a
 * single row with id 0, updating it or inserting it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Core.Extensions;
using ALNEVEX.Core.Services.Duty;
using ALNEVEX.Core.Services.Duty.Models;
using SQLiteNetExtensions.Extensions;

namespace ALNEVEX.Core.Importers.Duty
{
	public class DutyImporter : IDutyImporter
	{
		private readonly IBMFDatabase _db;
		private readonly IDutyInformationServiceConfiguration _config;

		public DutyImporter(IBMFDatabase db, IDutyInformationServiceConfiguration config)
		{
			_db = db;
			_config = config;
		}

		/// <summary>
		/// Both tasks start before either is awaited, so they run at the same time. The result is
		/// true only when both service calls returned data and both transactions finished.
		/// </summary>
		public async Task<bool> ImportAsync()
		{
			var connection = await _db.GetConnection();
			var dutyService = new DutyInformationService(_config);

			var officeImport = ImportOffice(dutyService, connection);
			var informationImport = ImportInformation(dutyService, connection);

			async Task<bool> WaitForOffices()
			{
				var success = await officeImport;
				if (success)
				{
					success = await informationImport;
				}
				return success;
			}
			return await WaitForOffices();
		}

		async Task<bool> ImportInformation(DutyInformationService service, SQLite.SQLiteAsyncConnection connection)
		{
			async Task<bool> StoreEntries(IEnumerable<DutyLimitsCategory> importInformation)
			{
				// A null download counts as failure and leaves the table untouched.
				var success = importInformation != null;
				if (success)
				{
					var entities = await connection.Table<DutyLimitsEntity>().ToListAsync();
					// Rows are keyed by their path id, so a category at the same tree position
					// reuses its stored row.
					var storedEntities = entities.ToDictionary(e => e.Id);
					
					// Each dictionary is its own copy, so removing matched rows from
					// DeleteEntities leaves StoredEntities whole.
					var context = new ImportContext
					{
						StoredEntities = new Dictionary<string, DutyLimitsEntity>(storedEntities),
						DeleteEntities = new Dictionary<string, DutyLimitsEntity>(storedEntities),
						InsertEntities = new List<DutyLimitsEntity>()
					};
					
					var entries = importInformation.ToArray();
					for (int i = 0; i < entries.Length; i++)
					{
						// Top-level categories get their index as id and order and have no parent.
						ImportEntry(i.ToString(), i, entries[i], null, context);
					}

					// Running the delete and the reinsert in one transaction means a failure rolls
					// back both, so the old rows stay in place.
					void Action(SQLite.SQLiteConnection c)
					{
						c.DeleteAll<DutyLimitsEntity>();
						c.InsertAllWithChildren(context.InsertEntities, true);
					}

					await connection.RunInTransactionAsync(Action);
				}
				return success;
			}
			return await StoreEntries(await service.GetLimits());
		}

		class ImportContext
		{
			public Dictionary<string, DutyLimitsEntity> StoredEntities { get; set; }
			public Dictionary<string, DutyLimitsEntity> DeleteEntities { get; set; }
			public List<DutyLimitsEntity> InsertEntities { get; set; }
		}

		/// <summary>
		/// Recursive pre-order walk, so a parent is added to InsertEntities before its children.
		/// For example, top-level entry 1 with two subcategories yields ids "1", "1-0" and "1-1",
		/// and the children get orders 0 and 1.
		/// </summary>
		DutyLimitsEntity ImportEntry(string id, int order, DutyLimitsCategory entry, DutyLimitsEntity parent, ImportContext context)
		{
			DutyLimitsEntity entity;
			if (context.StoredEntities.TryGetValue(id, out entity))
			{
				entity.MapFromServiceDutyLimits(entry);
				context.DeleteEntities.Remove(entity.Id);
			}
			else
			{
				entity = new DutyLimitsEntity();
				entity.MapFromServiceDutyLimits(entry);
				// The path id is assigned after mapping, so the path id is the one that gets
				// stored.
				entity.Id = id;
			}
			entity.Order = order;
			if (parent != null)
			{
				entity.Parent = parent;
				entity.ParentId = parent.Id;
			}
			else
			{
				// Clears the parent links on a reused row that was stored as a child before.
				entity.Parent = null;
				entity.ParentId = null;
			}
			context.InsertEntities.Add(entity);

			if (entry.SubCategories != null)
			{
				for (int i = 0; i < entry.SubCategories.Length; i++)
				{
					var subEntryId = $"{id}-{i}";
					ImportEntry(subEntryId, i, entry.SubCategories[i], entity, context);
				}
			}
			return entity;
		}

		async Task<bool> ImportOffice(DutyInformationService service, SQLite.SQLiteAsyncConnection connection)
		{
			async Task<bool> StoreEntity(DutyInformationOffice entry)
			{
				// The office always lives under this one fixed id.
				const int OfficeId = 0;

				var success = entry != null;
				if (success)
				{
					var entities = await connection.Table<DutyInformationOfficeEntity>().Where(e => e.Id == OfficeId).ToListAsync();

					var updateEntities = new List<DutyInformationOfficeEntity>();
					var insertEntities = new List<DutyInformationOfficeEntity>();
					var deleteEntities = new List<DutyInformationOfficeEntity>(entities);

					var dbEntity = entities.FirstOrDefault();

					if (dbEntity != null)
					{
						dbEntity.MapFromServiceDutyInformationOffice(entry);
						updateEntities.Add(dbEntity);
						deleteEntities.Remove(dbEntity);
					}
					else
					{
						dbEntity = new DutyInformationOfficeEntity();
						dbEntity.MapFromServiceDutyInformationOffice(entry);
						dbEntity.Id = OfficeId;
						insertEntities.Add(dbEntity);
					}

					// Update, insert and delete run in one transaction, so the office table
					// changes all at once or not at all.
					void Action(SQLite.SQLiteConnection c)
					{
						c.UpdateAll(updateEntities);
						c.InsertAll(insertEntities);
						c.DeleteAll(deleteEntities);
					}

					await connection.RunInTransactionAsync(Action);
				}

				return success;
			}

			return await StoreEntity(await service.GetInformationOffice());
		}
	}
}
