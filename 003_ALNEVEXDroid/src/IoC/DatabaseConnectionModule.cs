/*
 * Registers the Android connection provider as a single instance, so every resolve of
 * IBMFDatabaseConnectionProvider shares one SQLite connection.
 */
using ALNEVEX.Core.Database;
using ALNEVEX.Droid.Database;
using ALNEVEX.IoC;
using XLabs.Ioc;

namespace ALNEVEX.Droid.IoC
{
    public class DatabaseConnectionModule : IDependencyModule
    {
        public void Load(IDependencyContainer container)
        {
            container.RegisterSingle<IBMFDatabaseConnectionProvider, ALNEVEXDatabaseConnectionProviderDroid>();
        }
    }
}
