/*
 * Gives the overview feed's host and route; both equal those of ProductionOverviewConfiguration.
 */
using ALNEVEX.Core.Services.Common;

namespace ALNEVEX.Core.Services.Overviews
{
    public class DevelopmentOverviewConfiguration : IOverviewsConfiguration
    {
        public string BaseAddress => "http://content.example/";

        public string Route => "fileadmin/Content/json/overview.json";
    }
}
