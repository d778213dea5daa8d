/*
 * Shows a list of countries, passes the tapped item to the view model's details command, then
 * clears the selection so the same row can be tapped again.
 */
using ALNEVEX.Extensions;
using ALNEVEX.ViewModels.Duty;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using ListView = Xamarin.Forms.ListView;

namespace ALNEVEX.Pages
{
	public partial class CountriesListPage : Mvvm.BaseView
	{
		public CountriesListPage()
		{
			InitializeComponent();
			On<iOS>().SetUseSafeArea(true);

			this.ClearBackButtonTitle();

			// Each row is an IconTextItemCell showing the item's Name and Icon properties.
			CountriesListView.ItemTemplate = new DataTemplate(typeof(Views.IconTextItemCell));
			CountriesListView.ItemTemplate.SetBinding(Views.IconTextItemCell.TextProperty, "Name");
			CountriesListView.ItemTemplate.SetBinding(Views.IconTextItemCell.IconProperty, "Icon");
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			this.TrackPage(null);
		}

		private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection below raises this event again with a null item, which is
			// ignored here.
			if (e.SelectedItem == null)
				return;

			if (this.BindingContext is CountriesListViewModel viewModel)
			{
				var item = (Models.CountryListItem)e.SelectedItem;

				var command = viewModel.DetailsCommand;

				if (command.CanExecute(item))
				{
					command.Execute(item);
				}
			}

			// deselect
			((ListView)sender).SelectedItem = null;
		}
	}
}
