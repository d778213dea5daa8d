/*
 * Code-behind for a Xamarin.Forms page that lists duty limits, showing each item's Name and Icon
 * in an icon-and-text cell; tapping a row passes that item to the bound view model's
 * DetailsCommand and then clears the selection.
 */
namespace ALNEVEX.Pages
{
    #region

    using ALNEVEX.Extensions;
    using ALNEVEX.Models;
    using ALNEVEX.ViewModels;
    using ALNEVEX.ViewModels.Duty;
    using ALNEVEX.Views;
    using Xamarin.Forms;

    #endregion

    public partial class DutyLimitsListPage
    {
        public DutyLimitsListPage()
        {
            this.InitializeComponent();
            this.ClearBackButtonTitle();

            // Every row's cell is built from this template, and the bindings below pull the text
            // and icon from each item.
            this.DutyLimitsListView.ItemTemplate = new DataTemplate(typeof(IconTextItemCell));
            this.DutyLimitsListView.ItemTemplate.SetBinding(IconTextItemCell.TextProperty, "Name");
            this.DutyLimitsListView.ItemTemplate.SetBinding(IconTextItemCell.IconProperty, "Icon");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.TrackPage();
        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem at the end raises this handler again with null; this check
            // stops that second pass.
            if (e.SelectedItem == null)
            {
                return;
            }

            var viewModel = this.BindingContext as DutyLimitsListViewModel;
            if (viewModel != null)
            {
                var item = (DutyLimitsListItem)e.SelectedItem;
                var command = viewModel.DetailsCommand;
                if (command.CanExecute(item))
                {
                    command.Execute(item);
                }
            }

            ((ListView)sender).SelectedItem = null; // de-select the row
        }
    }
}
