/*
 * Builds the overview news screen: Update fetches press and social news together, reports the
 * combined state, and shows the newest press entries as one gradient-styled group ending in a row
 * that opens the full press list. Items holds that single group, and the constructor seeds an
 * empty group so the template selector finds its keys before the first load.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALNEVEX.Core.Services.News;
using ALNEVEX.Models;
using ALNEVEX.Core.Services.News.Models;
using Xamarin.Forms;
using ALNEVEX.Extensions;
using XLabs.Ioc;

namespace ALNEVEX.ViewModels.News
{
    public class OverviewNewsViewModel : BaseNewsViewModel<GradientListItemGroup<string, NewsListItem>>, IGroupedNewsViewModel
    {
        #region fields

        protected GradientListItemGroup<string, NewsListItem> _pressNewsListItems;
        protected GradientListItemGroup<string, NewsListItem> _socialNewsListItems;


        #endregion

        #region ctor

        public OverviewNewsViewModel()
        {
            // create an empty group, so the necessary keys are created for the data template selector to work correctly
            _pressNewsListItems = CreatePressNewsListItems(null);
        }

        #endregion

        #region properties

        public GradientListItemGroup<string, NewsListItem> PressNewsListItems { get { return _pressNewsListItems; } set { SetProperty(ref _pressNewsListItems, value); } }
        public GradientListItemGroup<string, NewsListItem> SocialNewsListItems { get { return _socialNewsListItems; } set { SetProperty(ref _socialNewsListItems, value); } }

        #endregion

        #region commands

        public override async void Update()
        {
            IsBusy = true;
            IsLoading = true;

            //load both data sources
            var pressTask = new NewsService(Resolver.Resolve<INewsServiceConfiguration>()).GetPressNews(null);
            var socialTask = new NewsService(Resolver.Resolve<INewsServiceConfiguration>()).GetSocialNews(null);

            NewsCollection pressResult = await pressTask;
            NewsCollection socialResult = await socialTask;

            var pressItems = new List<NewsListItem>();

            //send the state to the subscribers
            List<NewsCollection> collectionList = new List<NewsCollection> { pressResult, socialResult };
            // The state is computed from both results, so a failed social request reports
            // NoInternet even when press news loaded.
            SendState(collectionList);

            if (pressResult != null && pressResult.NewsEntries != null)
            {
                // Pinned items come first, then the newest, capped at 10: 25 entries with 2 pinned
                // give those 2 plus the 8 newest others, which makes 11 rows once the more row is
                // added.
                pressItems = pressResult.NewsEntries.Select(e =>
                {
                    var newsListItem = new NewsListItem
                    {
                        NewsItemType = NewsItemType.News,
                        NewsSourceType = NewsSourceType.Press
                    };
                    newsListItem.MapFromServiceNewsEntry(e);

                    return newsListItem;
                }).OrderByDescending(i => i.IsPinned).ThenByDescending(i => i.Date).Take(10).ToList();

                // add the more row at the end
                var moreItem = new NewsListItem
                {
                    NewsItemType = NewsItemType.More,
                    NewsSourceType = NewsSourceType.None,
                    Title = "MEHR NEWS >>",
                    CustomAction = () => Navigation.PushAsync<PressNewsViewModel>((viewModel, page) =>
                    {
                        // This runs only when the more row is tapped: it titles the pushed press
                        // list page and starts that page's first load.
                        page.Title = "News";
                        viewModel.Update();
                    })
                };

                pressItems.Add(moreItem);
            }

            // When press news failed, pressItems stays empty and no more row is added, but the
            // group is still created.
            PressNewsListItems = CreatePressNewsListItems(pressItems);
            Items = new ObservableCollection<GradientListItemGroup<string, NewsListItem>>(new List<GradientListItemGroup<string, NewsListItem>> { PressNewsListItems });
            IsLoading = false;
            IsBusy = false;
        }

        private GradientListItemGroup<string, NewsListItem> CreatePressNewsListItems(IEnumerable<NewsListItem> items)
        {
            // Null becomes an empty group; both gradient colours must exist as Color entries in
            // the application resources, or the lookup or the cast fails.
            items = items ?? Enumerable.Empty<NewsListItem>();
            return new GradientListItemGroup<string, NewsListItem>("News", items) { GradientStartColor = (Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXDarkBlueGradientTop"], GradientEndColor = (Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXDarkBlueGradientBottom"] };
        }

        #endregion
    }
}
