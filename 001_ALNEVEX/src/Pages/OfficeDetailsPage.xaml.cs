/*
 * Code-behind for an office details page: each tap handler casts BindingContext to
 * OfficeDetailsViewModel and runs its map or call command, while construction and appearance apply
 * page-wide helpers.
 */
using System;
using ALNEVEX.Extensions;
using ALNEVEX.ViewModels.Offices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALNEVEX.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OfficeDetailsPage
    {
        public OfficeDetailsPage()
        {
            InitializeComponent();
            this.ClearBackButtonTitle();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Called on every appearance, not only the first, because OnAppearing fires each time
            // the page comes back into view.
            this.TrackPage();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var viewModel = BindingContext as OfficeDetailsViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += (sender, e) => { };
            }
        }

        void OnShowInMapTapped(object sender, EventArgs args)
        {
            // When the binding context is not an OfficeDetailsViewModel, the tap does nothing.
            var viewModel = BindingContext as OfficeDetailsViewModel;
            if (viewModel != null)
            {
                var command = viewModel.ShowInMapCommand;
                // A command that reports it cannot execute turns the tap into a no-op.
                if (command.CanExecute(null))
                {
                    command.Execute(null);
                }
            }
        }

        void OnMakeCallTapped(object sender, EventArgs args)
        {
            var viewModel = BindingContext as OfficeDetailsViewModel;
            if (viewModel != null)
            {
                // This uses the same guard as the map handler.
                var command = viewModel.MakeCallCommand;
                if (command.CanExecute(null))
                {
                    command.Execute(null);
                }
            }
        }

        private void OpenOfficeOpeningTimes(object sender, EventArgs args)
        {
            // This handler opens a fixed external page and does not use the bound view model.
            Device.OpenUri(new Uri("http://www.taxoffice.example/kundenservice"));
        }
    }
}
