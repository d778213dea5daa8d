/*
 * Supplies a fixed commuter calculator address; the getter returns the same constant on every
 * read.
 */
namespace ALNEVEX.Configurations
{
    /// <summary>
    /// Konfigurationsklasse für ALNEVEX.Forms.
    /// </summary>
    public class CommuterCalculatorConfiguration : ICommuterCalculatorConfiguration
    {
        public string Url
        {
            get
            {
                return "https://commuter.finance-portal.example/pendlerrechner/";
            }
        }
    }
}
