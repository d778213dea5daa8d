/*
 * Supplies the press variant of the paged news list: no icon, Press as the source, and each page
 * fetched from the press feed of a new NewsService; a null pageUrl asks for the first page.
 */
using System.Threading.Tasks;
using ALNEVEX.Core.Services.News;
using ALNEVEX.Core.Services.News.Models;
using ALNEVEX.Models;
using XLabs.Ioc;

namespace ALNEVEX.ViewModels.News
{
    public class PressNewsViewModel : NewsListViewModel
    {
        #region abstract overrides

        protected override string NewsIcon { get { return null; } }

        protected override NewsSourceType NewsSource { get { return NewsSourceType.Press; } }

        protected override Task<NewsCollection> LoadNewsCollection(string pageUrl)
        {
            var newsService = new NewsService(Resolver.Resolve<INewsServiceConfiguration>());
            return newsService.GetPressNews(pageUrl);
        }

        #endregion
    }
}
