/*
 * Supplies the production base address for the offices configuration interface, in place of the
 * development one.
 */
namespace ALNEVEX.Core.Services.Offices
{
    public class ProductionOfficesServiceConfiguration : IOfficesServiceConfiguration
    {
        public string BaseAddress
        {
            get
            {
                return "http://news.example/";
            }
        }
    }
}
