/*
 * Supplies one asynchronous SQLite connection, opened in the constructor on the path from
 * ALNEVEXDatabasePathProvider and returned by Connection on every read.
 */
using ALNEVEX.Core.Database;
using SQLite;

namespace ALNEVEX.Droid.Database
{
    public class ALNEVEXDatabaseConnectionProviderDroid : IBMFDatabaseConnectionProvider
    {
        private readonly SQLiteAsyncConnection _connection;

        public ALNEVEXDatabaseConnectionProviderDroid()
        {
            var path = ALNEVEXDatabasePathProvider.GetALNEVEXDatabasePath();
            _connection = new SQLiteAsyncConnection(path);
        }

        public SQLiteAsyncConnection Connection => _connection;
    }
}
