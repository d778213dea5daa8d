/*
 * Points the duty information feed at the production content host; the trailing slash lets
 * relative routes append.
 */
namespace ALNEVEX.Core.Services.Duty
{
    public class ProductionDutyInformationServiceConfiguration : IDutyInformationServiceConfiguration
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
