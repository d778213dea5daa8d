/*
 * Points the country feed at the production content host; the trailing slash lets relative routes
 * append.
 */
namespace ALNEVEX.Core.Services.Duty
{
    public class ProductionCountryServiceConfiguration : ICountryServiceConfiguration
    {
        public string BaseAddress
        {
            get
            {
                return "http://content.example/";
            }
        }
    }
}
