/*
 * Derives a news load state from one or more fetched collections, stores it in the bindable
 * CurrentState and broadcasts it through MessagingCenter under NewsImportStateChanged.
 */
using Xamarin.Forms;
using ALNEVEX.Core.Services.News;
using XLabs.Ioc;
using ALNEVEX.Core.Services.News.Models;
using System.Collections.Generic;
using System.Linq;

namespace ALNEVEX.ViewModels.News
{
    public class OnlineAwareNewsViewModel : Mvvm.ViewModel
    {
        public static readonly string NewsImportStateChanged = "alnevex.news.import.state.change";

        public enum NewsState
        {
            Ok,
            NoInternet,
            NoNews
        }

        NewsState _currentState;
        public NewsState CurrentState
        {
            get { return _currentState; }
            private set { SetProperty(ref _currentState, value); }
        }

        protected void SendState(IEnumerable<NewsCollection> newsCollections)
        {

            var allCollections = newsCollections.ToList();
            // The checks run in this order, so one null collection gives NoInternet even when
            // another has entries: press with entries plus a null social result gives NoInternet.
            // A non-null but empty NewsEntries still counts as Ok, and an empty sequence matches
            // neither Any and gives NoNews.
            if (allCollections.Any(c => c == null))
            {
                // if a needed news collection is missing => no connection
                CurrentState = NewsState.NoInternet;
            }
            else if (allCollections.Any(c => c.NewsEntries != null))
            {
                // if at least one answered with entries => everything ok
                CurrentState = NewsState.Ok;
            }
            else
            {
                // if all answered but without entries => no news
                CurrentState = NewsState.NoNews;
            }

            MessagingCenter.Send<OnlineAwareNewsViewModel,NewsState>(this, NewsImportStateChanged, CurrentState);
        }
    }
}
