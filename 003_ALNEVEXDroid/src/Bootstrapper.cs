/*
 * Prepares the Android app at startup. The bundled database file is imported first, then a
 * dependency container is built and filled by four modules.
 */
using ALNEVEX.Droid.Database;
using ALNEVEX.IoC;
using XLabs.Ioc;
using System.Collections.Generic;
using ALNEVEX.Droid;
using ALNEVEX.Droid.IoC;

namespace ALNEVEX.Droid
{
    public static class Bootstrapper
    {
        public static void Run(AlnevexApplication app)
        {
            ImportAlnevexDatabase();
            
            InitIoC(app);
        }

        private static void ImportAlnevexDatabase()
        {
            ALNEVEXDatabaseImporter.ImportDatabaseIfNotExists( ALNEVEXDatabasePathProvider.GetALNEVEXDatabasePath() );
        }
        
        private static IDependencyContainer InitIoC(AlnevexApplication app)
        {
            var container = new SimpleContainer();
            // The resolver points at the container before any module loads, so registrations made
            // by the modules become visible through it.
            Resolver.SetResolver(container.GetResolver());

            var modules = new List<IDependencyModule>
            {
                new TrackingModule(app),
                new DatabaseConnectionModule(),
                new DatabaseModule(),
                new ConfigurationModule()
            };

            modules.ForEach( m => m.Load( container ));

            return container;
        }   
    }
}
