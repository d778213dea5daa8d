/*
 * Code-behind for a state list page: it hides the back-button title, tracks each appearance, and
 * sends a tapped StateListItem to the view model's DetailsCommand.
 */
using ALNEVEX.Extensions;
using ALNEVEX.Models;
using ALNEVEX.ViewModels.Offices;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALNEVEX.Pages
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OfficesOverviewPage : ContentPage
	{
	    public OfficesOverviewPage()
		{
			InitializeComponent ();
            this.ClearBackButtonTitle();
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.TrackPage();
        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises this event again with a null item, so this
            // return stops a second run and lets the same row be tapped again.
            if (e.SelectedItem == null)
            {
                return;
            }
            var model = this.BindingContext as OfficesOverviewViewModel;
            if (model != null)
            {
                var selectedItem = e.SelectedItem as StateListItem;
                ICommand command = model.DetailsCommand;
                if (command.CanExecute(selectedItem))
                {
                    command.Execute(selectedItem);
                }
            }
            ((ListView)sender).SelectedItem = null;
        }
	}
}
