/*
 * Shared base for news screens whose rows are of type TNewsListItem: it keeps the bindable Items
 * and IsLoading state and leaves loading to the subclass's Update. It provides a reload command
 * that calls Update and a details command that opens a tapped news item, while state reporting
 * comes from OnlineAwareNewsViewModel.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using ALNEVEX.Core.Services.News.Models;
using ALNEVEX.Extensions;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using ALNEVEX.ViewModels.News;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.News
{
    public abstract class BaseNewsViewModel<TNewsListItem> : OnlineAwareNewsViewModel
    {
        #region fields

        protected bool _isLoading;
        protected ObservableCollection<TNewsListItem> _items;
        protected ICommand _detailsCommand;
        protected ICommand _reloadCommand;

        #endregion


        #region ctor

        protected BaseNewsViewModel()
        {
            _items = new ObservableCollection<TNewsListItem>();
        }

        #endregion


        #region properties


        public ObservableCollection<TNewsListItem> Items
        {
            get { return _items; }
            set { SetProperty(ref _items, value); }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set { SetProperty(ref _isLoading, value); }
        }

        #endregion


        #region abstract method


        public abstract void Update();


        #endregion


        #region commands

        public ICommand DetailsCommand
        {
            get
            {
                if (_detailsCommand == null)
                {
                    // A row's own CustomAction takes precedence; otherwise the details page is
                    // pushed, and NewsItem is set in the init callback, which renders that page's
                    // HTML.
                    _detailsCommand = new Command<NewsListItem>((NewsListItem newsListItem) =>
                    {
                        if (newsListItem.CustomAction != null)
                            newsListItem.CustomAction();
                        else
                            Navigation.PushAsync<NewsDetailsViewModel>((viewModel, page) =>
                            {
                                viewModel.NewsItem = newsListItem;
                            });
                    },
                    newsListItem => newsListItem.CustomAction != null || newsListItem.IsNewsItem);
                }
                return _detailsCommand;
            }
        }

        public ICommand ReloadCommand
        {
            get
            {
                if (_reloadCommand == null)
                {
                    // Update is abstract, so reload does whatever loading the concrete screen
                    // defines.
                    _reloadCommand = new Command(Update);
                }
                return _reloadCommand;
            }
        }

        #endregion
    }
}
