/*
 * Builds a grouped news list: the constructor creates the header and row templates in code and
 * binds each cell property to a named property of the group or item. Tapping a row passes the item
 * to the bound view model's details command, then clears the selection.
 */
using System.Windows.Input;
using ALNEVEX.Extensions;
using ALNEVEX.Models;
using ALNEVEX.ViewModels.News;
using ALNEVEX.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALNEVEX.Pages
{
	public partial class GroupedNewsListPage : OnlineAwareNewsPage
	{
		public GroupedNewsListPage ()
		{
			InitializeComponent ();

			this.ClearBackButtonTitle ();

			NewsListView.GroupHeaderTemplate = new DataTemplate (() => new GradientGroupHeaderCell ());
			// Binding paths are strings resolved at runtime, so a renamed property leaves the cell
			// value unset rather than throwing.
			NewsListView.GroupHeaderTemplate.SetBinding (GradientGroupHeaderCell.GroupKeyProperty, "GroupKey");
			NewsListView.GroupHeaderTemplate.SetBinding (GradientGroupHeaderCell.GradientStartColorProperty, "GradientStartColor");
			NewsListView.GroupHeaderTemplate.SetBinding (GradientGroupHeaderCell.GradientEndColorProperty, "GradientEndColor");

			NewsListView.ItemTemplate = new DataTemplate (() => new NewsItemCell ());
			NewsListView.ItemTemplate.SetBinding (NewsItemCell.IsLoadingItemProperty, "IsLoadingItem");
			NewsListView.ItemTemplate.SetBinding (NewsItemCell.IsMoreItemProperty, "IsMoreItem");
			NewsListView.ItemTemplate.SetBinding (NewsItemCell.IsNewsItemProperty, "IsNewsItem");
			NewsListView.ItemTemplate.SetBinding (NewsItemCell.TitelProperty, "Title");
			NewsListView.ItemTemplate.SetBinding (NewsItemCell.IconProperty, "Icon");
			NewsListView.ItemTemplate.SetBinding (NewsItemCell.FormattedDateProperty, "FormattedDate");
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			this.TrackPage (null);
		}

		void OnItemSelected (object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing SelectedItem below raises this event again with null, and this guard stops
			// that second pass.
			if (e.SelectedItem == null) {
				return;
			}

			// If the context is another type, no command runs, but the row is still deselected.
			var vm = this.BindingContext as IGroupedNewsViewModel;
			if (vm != null) {
				// Assumes every row is a NewsListItem; any other type makes this cast throw.
				var newsListItem = (NewsListItem)e.SelectedItem;
				ICommand cmd = vm.DetailsCommand;
				if (cmd.CanExecute (newsListItem)) {
					cmd.Execute (newsListItem);
				}
			}

			// de-select the row
			((ListView)sender).SelectedItem = null;
		}
	}
}
