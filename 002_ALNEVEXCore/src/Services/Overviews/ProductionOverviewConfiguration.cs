/*
 * Gives the production host and the relative route of the overview JSON feed.
 */
using ALNEVEX.Core.Services.Common;

namespace ALNEVEX.Core.Services.Overviews
{
    public class ProductionOverviewConfiguration : IOverviewsConfiguration
    {
        public string BaseAddress => "http://content.example/";

        public string Route => "fileadmin/Content/json/overview.json";
    }
}
