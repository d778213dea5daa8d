/*
 * Lists menu items and opens a page for the tapped one through the binding context's open command,
 * also taking a footer view from that context when it offers one. Each selection is cleared
 * afterward so the same item can be tapped again.
 */
namespace ALNEVEX.Pages
{
    using Xamarin.Forms;

    using ALNEVEX.Extensions;
    using ALNEVEX.Models;
    using ALNEVEX.ViewModels;

    public partial class OverviewListPage : ContentPage
    {
        public OverviewListPage()
        {
            InitializeComponent();
            this.ClearBackButtonTitle();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var viewmodel = BindingContext as IFooterViewModel;

            // A binding context that isn't a footer view model leaves the footer null.
            this.CalculatorOverviewListView.Footer = viewmodel?.FooterView;
            this.AspectContainer.AspectRatio = 1.775;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.TrackPage();
        }

        void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Resetting SelectedItem at the end raises this event again with null; returning here
            // stops that second pass.
            if (e.SelectedItem == null)
            {
                return;
            }

            var viewModel = BindingContext as BaseListMenuViewModel;

            if (viewModel != null)
            {
                var item = (Models.MenuItem)e.SelectedItem;
                var command = viewModel.OpenCommand;

                if (command.CanExecute(item.CreatePage))
                {
                    command.Execute(item.CreatePage);
                }
            }

            ((ListView)sender).SelectedItem = null;
        }
    }
}
