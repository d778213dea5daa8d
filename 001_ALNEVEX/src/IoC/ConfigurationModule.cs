/*
 * Registers the configuration classes that the app's services and importers read, so resolving a
 * configuration interface yields a concrete class. The commuter calculator configuration has one
 * class in every case. The seven other interfaces each get either a Production class or an
 * alternative class, chosen by the isProd flag when Load runs. DatabaseModule's importer factories
 * resolve several of these interfaces, so they must be registered before those importers are
 * resolved.
 */
using ALNEVEX.Configurations;
using XLabs.Ioc;

namespace ALNEVEX.IoC
{
    public class ConfigurationModule : IDependencyModule
    {
        /// <summary>
        /// Static and read-only, so the choice is fixed for the life of the process; it is set to
        /// true, so the Production classes are registered, and changing it needs a rebuild.
        /// </summary>
        private static readonly bool isProd = true;

        public void Load(IDependencyContainer container)
        {
            container.Register<ICommuterCalculatorConfiguration, CommuterCalculatorConfiguration>();

            // Both branches register the same seven interfaces, so either choice leaves every
            // configuration resolvable; only the implementing classes differ.
            if (isProd)
            {
                container.Register<Core.Services.Calculators.IGrossNetCalculatorConfiguration, Core.Services.Calculators.ProductionGrossNetCalculatorConfiguration>();
                container.Register<Core.Services.Offices.IOfficesServiceConfiguration, Core.Services.Offices.ProductionOfficesServiceConfiguration>();
                container.Register<Core.Services.News.INewsServiceConfiguration, Core.Services.News.ProductionNewsServiceConfiguration>();
                container.Register<Core.Services.Duty.ICountryServiceConfiguration, Core.Services.Duty.ProductionCountryServiceConfiguration>();
                container.Register<Core.Services.Duty.IDutyInformationServiceConfiguration, Core.Services.Duty.ProductionDutyInformationServiceConfiguration>();
                container.Register<Core.Services.Calculators.IGrossNetYearsServiceConfiguration, Core.Services.Calculators.ProductionGrossNetYearsServiceConfiguration>();
                container.Register<Core.Services.Common.IOverviewsConfiguration, Core.Services.Overviews.ProductionOverviewConfiguration>();
            }
            else
            {
                container.Register<Core.Services.Calculators.IGrossNetCalculatorConfiguration, Core.Services.Calculators.DevelopmentGrossNetCalculatorConfiguration>();
                container.Register<Core.Services.Offices.IOfficesServiceConfiguration, Core.Services.Offices.DefaultOfficesServiceConfiguration>();
                container.Register<Core.Services.News.INewsServiceConfiguration, Core.Services.News.DefaultNewsServiceConfiguration>();
                container.Register<Core.Services.Duty.ICountryServiceConfiguration, Core.Services.Duty.DefaultCountryServiceConfiguration>();
                container.Register<Core.Services.Duty.IDutyInformationServiceConfiguration, Core.Services.Duty.DefaultDutyInformationServiceConfiguration>();
                container.Register<Core.Services.Calculators.IGrossNetYearsServiceConfiguration, Core.Services.Calculators.DevelopmentGrossNetYearsServiceConfiguration>();
                container.Register<Core.Services.Common.IOverviewsConfiguration, Core.Services.Overviews.DevelopmentOverviewConfiguration>();
            }
        }
    }
}
