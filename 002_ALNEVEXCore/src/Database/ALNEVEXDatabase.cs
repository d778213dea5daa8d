/*
 * Makes sure the six entity tables exist before a caller gets the provider's connection: the first
 * call starts the table creation, and every call awaits that one task.
 */
using System.Threading.Tasks;
using ALNEVEX.Core.Database.Entities;
using SQLite;

namespace ALNEVEX.Core.Database
{
	/// <summary>
	/// Hands out the provider's shared connection, with the app's tables created on first use.
	/// </summary>
	public class ALNEVEXDatabase : IBMFDatabase
	{
		private readonly IBMFDatabaseConnectionProvider _connectionProvider;
		private Task _createTables;

		public ALNEVEXDatabase(IBMFDatabaseConnectionProvider connectionProvider)
		{
			_connectionProvider = connectionProvider;
		}

		public async Task<SQLiteAsyncConnection> GetConnection()
		{
			var connection = _connectionProvider.Connection;
			// The lock makes concurrent first callers start only one creation task; the await
			// comes after the lock because C# forbids await inside a lock.
			lock (this)
			{
				if (_createTables == null)
				{
					_createTables = connection.CreateTablesAsync(CreateFlags.None, typeof(OfficeEntity), typeof(CountryEntity),
						typeof(DutyLimitsEntity), typeof(DutyInformationOfficeEntity), typeof(GrossNetYearEntity), typeof(OverviewEntity));
				}
			}
			// A failed creation stays stored in the field, so every later call rethrows its error.
			await _createTables;
			return connection;
		}
	}
}
