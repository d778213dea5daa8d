/*
 * Supplies a fixed base address and an empty route to both the gross/net calculator and the data
 * importer configuration interfaces.
 */
using ALNEVEX.Core.Services.Common;

namespace ALNEVEX.Core.Services.Calculators
{
    public class DevelopmentGrossNetCalculatorConfiguration : IGrossNetCalculatorConfiguration, IDataImporterServiceConfiguration
    {
        public string BaseAddress
        {
            get { return "https://grossnet-api.example/api/grossnet"; }
        }

        public string Route
        {
            get { return ""; }
        }
    }
}
