/*
 * Builds the page's XAML layout and sets a container's aspect ratio once, then calls the TrackPage
 * extension each time the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALNEVEX.Extensions;
using ALNEVEX.Views;

namespace ALNEVEX.Pages
{
    public partial class TempGrossNetCalculatorPage : ContentPage
    {
        public TempGrossNetCalculatorPage()
        {
            // Runs before the AspectContainer assignment, since XAML-named elements are only
            // assigned once the markup is loaded.
            InitializeComponent();
            this.ClearBackButtonTitle();
            AspectContainer.AspectRatio = 1.775;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.TrackPage();
        }
    }
}
