using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ALNEVEX.Core.Services.News.Models;
using ALNEVEX.Extensions;
using ALNEVEX.Models;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.News
{
    /// <summary>
    /// Shared paging list for one news source; subclasses supply the icon, source type and the
    /// fetch for a page URL.
    /// </summary>
    public abstract class NewsListViewModel : BaseNewsViewModel<NewsListItem>, INewsViewModel, IPagedViewModel
    {
        #region fields

        protected ICommand _nextPageCommand;
        protected string _nextPageUrl;

        #endregion


        #region abstract prop and method

        protected abstract string NewsIcon { get; }
        protected abstract NewsSourceType NewsSource { get; }

        protected abstract Task<NewsCollection> LoadNewsCollection(string pageUrl);

        #endregion


        #region commands

        /// <summary>
        /// Dropping the next page URL before the reset load stops paging until the fresh list has
        /// loaded; LoadItems drops a late paging request instead of appending it to that list.
        /// </summary>
        public override async void Update()
        {
            IsBusy = true;
            IsLoading = true;

            _nextPageUrl = null;
            await LoadItems(null, true);
            
            IsLoading = false;
            IsBusy = false;
        }

        public ICommand NextPageCommand
        {
            get
            {
                if (_nextPageCommand == null)
                {
                    // Paging is only allowed from the last row, so binding it to an item-appearing
                    // trigger loads one page when the list end is reached.
                    _nextPageCommand = new Command<NewsListItem>((NewsListItem newsListItem) => LoadNextPage(), CanPageForItem);
                }
                return _nextPageCommand;
            }
        }

        #endregion


        #region private methods

        protected async void LoadNextPage()
        {
            // Null means the last response had no further page, or that page is loading now, so
            // nothing is fetched.
            if (_nextPageUrl == null)
                return;

            var pageUrl = _nextPageUrl;
            _nextPageUrl = null;
            await LoadItems(pageUrl, false);
        }

        protected async Task LoadItems(string pageUrl, bool reset)
        {
            // fetch news
            var items = Items;
            var result = await LoadNewsCollection(pageUrl);

            // A page requested before a reload that has since replaced the list is dropped.
            if (!reset && items != Items)
                return;

            // check for errors
            var newsCollections = new List<NewsCollection>();
            newsCollections.Add(result);
            // The state is sent before mapping, so a failed fetch still reports NoInternet while
            // the current items stay untouched.
            SendState(newsCollections);

            if (result != null && result.NewsEntries != null)
            {
                // map and sort news
                var newsItems = result.NewsEntries.Select(e =>
                {
                    var newsListItem = new NewsListItem
                    {
                        NewsItemType = NewsItemType.News,
                        NewsSourceType = NewsSource,
                        Icon = NewsIcon
                    };
                    newsListItem.MapFromServiceNewsEntry(e);

                    return newsListItem;
                }).OrderByDescending(i => i.Date).ToList();

                // add loading item if there are more entries
                if (result.NextPageUrl != null)
                {
                    // A trailing Loading row marks that more entries exist and is the item that
                    // triggers the next page.
                    newsItems.Add(new NewsListItem
                    {
                        NewsItemType = NewsItemType.Loading,
                        NewsSourceType = NewsSourceType.None
                    });
                }

                // set or update collection
                if (reset)
                {
                    Items = new ObservableCollection<NewsListItem>(newsItems);
                }
                else
                {
                    // The previous page's Loading row is removed before appending so only one ever
                    // sits at the end.
                    var loadingItem = Items.FirstOrDefault(item => item.IsLoadingItem);
                    if (loadingItem != null)
                    {
                        Items.Remove(loadingItem);
                    }

                    foreach (var newsItem in newsItems)
                    {
                        Items.Add(newsItem);
                    }
                }

                _nextPageUrl = result.NextPageUrl;
            }
            else if (!reset)
            {
                // After a failed page load its URL is kept, so the same page can be requested again.
                _nextPageUrl = pageUrl;
            }
        }

        protected bool CanPageForItem(NewsListItem newsListItem)
        {
            // Requiring the exact last item prevents earlier rows from triggering a page load.
            return _nextPageUrl != null && newsListItem != null && Items.LastOrDefault() == newsListItem;
        }

        #endregion
    }
}
