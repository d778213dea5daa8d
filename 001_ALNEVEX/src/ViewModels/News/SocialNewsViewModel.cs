/*
 * Supplies the social variant of the paged news list: each item gets the alnevex_news_icon_fb.png
 * icon and Social as its source, and each page comes from the social feed of a new NewsService
 * built with the resolved configuration.
 */
using System.Threading.Tasks;
using ALNEVEX.Core.Services.News;
using ALNEVEX.Core.Services.News.Models;
using ALNEVEX.Models;
using XLabs.Ioc;

namespace ALNEVEX.ViewModels.News
{
    public class SocialNewsViewModel : NewsListViewModel
    {
        #region abstract overrides

        protected override string NewsIcon
        {
            get { return "alnevex_news_icon_fb.png"; }
        }

        protected override NewsSourceType NewsSource
        {
            get { return NewsSourceType.Social; }
        }

        protected override Task<NewsCollection> LoadNewsCollection(string pageUrl)
        {
            var newsService = new NewsService(Resolver.Resolve<INewsServiceConfiguration>());
            return newsService.GetSocialNews(pageUrl);
        }

        #endregion
    }
}
