/*
 * Supplies the news feed base address and the two fixed ids that NewsService places into its
 * default social and press routes.
 */
namespace ALNEVEX.Core.Services.News
{
    public class ProductionNewsServiceConfiguration : INewsServiceConfiguration
    {
        public string BaseAddress
        {
            get { return "http://news-feed.example/"; }
        }

        public int SocialId
        {
            get { return 42; }
        }

        public int PressId
        {
            get { return 41; }
        }
    }
}
