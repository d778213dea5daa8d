/*
 * Wires up the data layer: one import manager instance per kind of data, one shared database
 * object, and an importer and a queries object for each data set, each built on that database.
 * Importers also take the matching configuration registered by ConfigurationModule, while queries
 * take only the database. The database is created while Load runs, whereas importers and queries
 * are created by factory lambdas when the container resolves them.
 */
using ALNEVEX.Configurations;
using ALNEVEX.Core.Services.Offices;
using ALNEVEX.Helpers;
using XLabs.Ioc;

namespace ALNEVEX.IoC
{
    public class DatabaseModule : IDependencyModule
    {
        public void Load(IDependencyContainer container)
        {
            // RegisterSingle keeps one instance of each import manager, registered under its own
            // concrete type, so callers resolve the class itself rather than an interface.
            container.RegisterSingle<GrossNetYearsImportManager, GrossNetYearsImportManager>();
            container.RegisterSingle<OfficesImportManager, OfficesImportManager>();
            container.RegisterSingle<CountriesImportManager, CountriesImportManager>();
            container.RegisterSingle<DutyImportManager, DutyImportManager>();
            container.RegisterSingle<OverviewsImportManager, OverviewsImportManager>();

            // The connection provider is resolved through the static Resolver right now, during
            // Load, so it must already be registered; this one database instance is what every
            // factory below gets from r.Resolve.
            container.Register(new Core.Database.ALNEVEXDatabase(Resolver.Resolve<Core.Database.IBMFDatabaseConnectionProvider>()) as Core.Database.IBMFDatabase);
            container.Register(r => new Core.Importers.Offices.OfficesImporter(r.Resolve<Core.Database.IBMFDatabase>(), r.Resolve<IOfficesServiceConfiguration>()) as Core.Importers.Offices.IOfficesImporter);
            container.Register(r => new Core.Queries.Offices.OfficesQueries(r.Resolve<Core.Database.IBMFDatabase>()) as Core.Queries.Offices.IOfficesQueries);

            container.Register(r => new Core.Importers.Duty.CountriesImporter(r.Resolve<Core.Database.IBMFDatabase>(), r.Resolve<Core.Services.Duty.ICountryServiceConfiguration>()) as Core.Importers.Duty.ICountriesImporter);
            container.Register(r => new Core.Queries.Duty.CountriesQueries(r.Resolve<Core.Database.IBMFDatabase>()) as Core.Queries.Duty.ICountriesQueries);

            container.Register(r => new Core.Importers.Duty.DutyImporter(r.Resolve<Core.Database.IBMFDatabase>(), r.Resolve<Core.Services.Duty.IDutyInformationServiceConfiguration>()) as Core.Importers.Duty.IDutyImporter);
            container.Register(r => new Core.Queries.Duty.DutyInformationQueries(r.Resolve<Core.Database.IBMFDatabase>()) as Core.Queries.Duty.IDutyInformationQueries);
            
            // Registered under DataImporter<GrossNetYear> rather than an interface, so consumers
            // must request that generic base type; the overviews importer below follows the same
            // pattern.
            container.Register(r => new Core.Importers.Calculators.GrossNetYearsImporter(r.Resolve<Core.Database.IBMFDatabase>(), r.Resolve<Core.Services.Calculators.IGrossNetYearsServiceConfiguration>()) as Core.Importers.Common.DataImporter<Core.Services.Calculators.Models.GrossNetYear>);
            container.Register(r => new Core.Queries.Calculators.GrossNetYearsQueries(r.Resolve<Core.Database.IBMFDatabase>()) as Core.Queries.Calculators.IGrossNetYearsQueries);
            
            container.Register(r => new Core.Importers.Overviews.OverviewsImporter(r.Resolve<Core.Database.IBMFDatabase>(), r.Resolve<Core.Services.Common.IOverviewsConfiguration>()) as Core.Importers.Common.DataImporter<Core.Services.Overviews.Models.Overview>);
            container.Register(r => new Core.Queries.Overviews.OverviewsQueries(r.Resolve<Core.Database.IBMFDatabase>()) as Core.Queries.Overviews.IOverviewsQueries);
        }
    }
}
