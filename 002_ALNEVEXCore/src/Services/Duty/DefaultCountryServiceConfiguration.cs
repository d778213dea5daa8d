/*
 * Points the country feed at the development content host; the trailing slash lets relative routes
 * append.
 */
namespace ALNEVEX.Core.Services.Duty
{
    public class DefaultCountryServiceConfiguration : ICountryServiceConfiguration
    {
        public string BaseAddress
        {
            get
            {
                return "http://content-dev.example/";
            }
        }
    }
}
