/*
 * Shows a list of news entries, each drawn by a NewsItemCell whose flags, title, icon and date are
 * bound to the row item's properties. Tapping a row hands the item to the view model's details
 * command. Every row that scrolls into view is offered to the view model's next-page command, so
 * the view model decides when more entries load.
 */
using ALNEVEX.ViewModels;
using ALNEVEX.Views;
using Xamarin.Forms;

using ALNEVEX.Mvvm;
using ALNEVEX.Models;
using ALNEVEX.ViewModels.News;
using ALNEVEX.Extensions;

namespace ALNEVEX.Pages
{
    public partial class NewsListPage : OnlineAwareNewsPage
    {
        public NewsListPage()
        {
            InitializeComponent();
            this.ClearBackButtonTitle();

            NewsListView.ItemTemplate = new DataTemplate(typeof(NewsItemCell));
            // The three flag bindings let one cell type draw a loading row, a more row or a normal
            // news row, picked by the item itself.
            NewsListView.ItemTemplate.SetBinding(NewsItemCell.IsLoadingItemProperty, "IsLoadingItem");
            NewsListView.ItemTemplate.SetBinding(NewsItemCell.IsMoreItemProperty, "IsMoreItem");
            NewsListView.ItemTemplate.SetBinding(NewsItemCell.IsNewsItemProperty, "IsNewsItem");
            NewsListView.ItemTemplate.SetBinding(NewsItemCell.TitelProperty, "Title");
            NewsListView.ItemTemplate.SetBinding(NewsItemCell.IconProperty, "Icon");
            NewsListView.ItemTemplate.SetBinding(NewsItemCell.FormattedDateProperty, "FormattedDate");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.TrackPage(null);
        }

        void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // After handling, the handler clears SelectedItem, which raises this event again with
            // null; returning here ends that second pass.
            if (e.SelectedItem == null)
                return;

            INewsViewModel vm = BindingContext as INewsViewModel;
            if (vm != null)
            {
                var item = (NewsListItem)e.SelectedItem;
                var cmd = vm.DetailsCommand;
                if (cmd.CanExecute(item))
                {
                    cmd.Execute(item);
                }
            }
            ((ListView)sender).SelectedItem = null;
        }

        void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            IPagedViewModel vm = BindingContext as IPagedViewModel;
            if (vm != null)
            {
                // Whether this row should trigger loading the next page is left entirely to the
                // command's CanExecute for the item.
                var item = (NewsListItem)e.Item;
                var cmd = vm.NextPageCommand;
                if (cmd.CanExecute(item))
                {
                    cmd.Execute(item);
                }
            }
        }
    }
}
