/*
 * Points the duty information feed at the development content host; the trailing slash lets
 * relative routes append.
 */
namespace ALNEVEX.Core.Services.Duty
{
    public class DefaultDutyInformationServiceConfiguration : IDutyInformationServiceConfiguration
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
