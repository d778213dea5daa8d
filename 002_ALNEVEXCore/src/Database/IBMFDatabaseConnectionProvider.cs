/*
 * Exposes a ready SQLite async connection as a read-only property.
 */
using SQLite;

namespace ALNEVEX.Core.Database
{
	public interface IBMFDatabaseConnectionProvider
	{
		SQLiteAsyncConnection Connection { get; }
	}
}
