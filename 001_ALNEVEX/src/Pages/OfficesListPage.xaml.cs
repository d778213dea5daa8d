/*
 * Shows a grouped list of offices. The constructor builds the group header and row templates in
 * code and binds each to properties of the bound group and item objects. Selecting a row passes
 * the item to the view model's details command, then clears the selection.
 */
using Xamarin.Forms;

using ALNEVEX.Extensions;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using ALNEVEX.ViewModels.Offices;
using ALNEVEX.Views;

namespace ALNEVEX.Pages
{
    public partial class OfficesListPage: BaseView
	{
		#region Constructors and Destructors

		public OfficesListPage()
        {
            InitializeComponent();
            this.ClearBackButtonTitle();
            // Headers bind by property name, so each group object needs GroupKey,
            // GradientStartColor and GradientEndColor properties for its header to show them.
            this.OfficesListView.GroupHeaderTemplate = new DataTemplate(typeof (GradientGroupHeaderCell));
            this.OfficesListView.GroupHeaderTemplate.SetBinding(GradientGroupHeaderCell.GroupKeyProperty,
                                                                "GroupKey");
            this.OfficesListView.GroupHeaderTemplate.SetBinding(GradientGroupHeaderCell.GradientStartColorProperty,
                                                                "GradientStartColor");
            this.OfficesListView.GroupHeaderTemplate.SetBinding(GradientGroupHeaderCell.GradientEndColorProperty,
                                                                "GradientEndColor");
            this.OfficesListView.ItemTemplate = new DataTemplate(typeof (OfficeGroupItemCell));
            this.OfficesListView.ItemTemplate.SetBinding(OfficeGroupItemCell.NameProperty, "Name");
            this.OfficesListView.ItemTemplate.SetBinding(OfficeGroupItemCell.AddressProperty,
                                                         "Address");
        }

		#endregion

		#region Methods

		protected override void OnAppearing()
        {
            base.OnAppearing();
            this.TrackPage();

        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below raises this event again with null, and this return ends
            // that second pass.
            if (e.SelectedItem == null)
            {
	    		return;
            }

            var viewModel = this.BindingContext as OfficesListViewModel;
            if (viewModel != null)
            {
                // The cast assumes every list item is an OfficeListItem; any other type throws
                // here.
                var item = (OfficeListItem) e.SelectedItem;

                var command = viewModel.DetailsCommand;
                if (command.CanExecute(item))
                {
                    command.Execute(item);
                }
            }

            // Resetting the selection lets a second tap on the same office raise the event again.
            var listView = (ListView) sender;
            listView.SelectedItem = null;
        }

		#endregion
	}
}
