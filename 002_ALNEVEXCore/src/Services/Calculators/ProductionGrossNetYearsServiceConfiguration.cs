/*
 * Returns a constant production base address and the same relative route as the development
 * configuration, pointing at a JSON years list.
 */
using ALNEVEX.Core.Services.Common;

namespace ALNEVEX.Core.Services.Calculators
{
    public class ProductionGrossNetYearsServiceConfiguration : IGrossNetYearsServiceConfiguration, IDataImporterServiceConfiguration
    {
        public string BaseAddress
        {
            get { return "http://calc.example/"; }
        }

        public string Route
        {
            get { return "fileadmin/Content/json/bruttonettojahreliste.json"; }
        }

    }
}
