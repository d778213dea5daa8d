/*
 * Supplies a fixed address for IExternalCalculatorConfiguration. The class is internal, so only
 * this assembly can construct it directly.
 */
namespace ALNEVEX.Configurations
{
    /// <summary>
    /// Konfigurationsklasse für ALNEVEX.Forms.
    /// </summary>
    class ExternalCalculatorConfiguration : IExternalCalculatorConfiguration
    {
        public string Url
        {
            get
            {
                return "https://www.finance-portal.example/services/berechnungsprogramme/berechnungsprogramme.html";
            }
        }
    }
}
