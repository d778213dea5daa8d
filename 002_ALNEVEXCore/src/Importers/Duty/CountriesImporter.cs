/*
 * Fetches the countries from the service and, when it gets a list, writes the differences to the
 * country table in one transaction; a null list leaves the table as it was and yields false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Core.Extensions;
using ALNEVEX.Core.Services.Duty;
using SQLiteNetExtensions.Extensions;

namespace ALNEVEX.Core.Importers.Duty
{
	/// <summary>
	/// Syncs countries by code: matching rows are updated, new ones inserted, and rows absent from
	/// the service deleted.
	/// </summary>
	public class CountriesImporter : ICountriesImporter
	{
		private readonly IBMFDatabase _db;
		private readonly ICountryServiceConfiguration _config;

		public CountriesImporter(IBMFDatabase db, ICountryServiceConfiguration config)
		{
			_db = db;
			_config = config;
		}

		public async Task<bool> ImportAsync()
		{
			var service = new CountryService(_config);

			var importCountries = await service.GetCountries();

			var success = importCountries != null;
			if (success)
			{
				var connection = await _db.GetConnection();

				var entities = await connection.Table<CountryEntity>().ToListAsync();

				var updateEntities = new List<CountryEntity>();
				var insertEntities = new List<CountryEntity>();
				// Starts with every stored row keyed by code and loses each code the import
				// matches, so the rows left at the end are the ones to delete.
				var deleteEntities = entities.ToDictionary(e => e.Code);

				foreach (var country in importCountries)
				{
					var countryEntity = entities.FirstOrDefault(e => e.Code == country.Code);
					if (countryEntity != null)
					{
						countryEntity.MapFromServiceCountry(country);
						updateEntities.Add(countryEntity);
						deleteEntities.Remove(countryEntity.Code);
					}
					else
					{
						countryEntity = new CountryEntity();
						countryEntity.MapFromServiceCountry(country);

						insertEntities.Add(countryEntity);
					}
				}
				void Action(SQLite.SQLiteConnection c)
				{
					c.UpdateAll(updateEntities);
					c.InsertAll(insertEntities);
					c.DeleteAll(deleteEntities.Values);
				}

				// RunInTransactionAsync runs the three writes as one transaction, so if any of
				// them throws, none is kept and the error reaches the caller.
				await connection.RunInTransactionAsync(Action);
			}
			return success;
		}
	}
}
