/*
 * Returns a constant development base address and a constant relative route to a JSON years list.
 * The route is the same as the production configuration's.
 */
using ALNEVEX.Core.Services.Common;

namespace ALNEVEX.Core.Services.Calculators
{
    public class DevelopmentGrossNetYearsServiceConfiguration : IGrossNetYearsServiceConfiguration, IDataImporterServiceConfiguration
    {
        public string BaseAddress
        {
            get { return "http://calc-dev.example/"; }
        }

        public string Route
        {
            get { return "fileadmin/Content/json/bruttonettojahreliste.json"; }
        }

    }
}
