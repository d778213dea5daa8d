/*
 * Code-behind for a XAML result page that loads its layout, clears the back button title, and runs
 * page tracking each time the page appears.
 */
using ALNEVEX.ValueConverters;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using ALNEVEX.Extensions;
using ALNEVEX.Analytics;

namespace ALNEVEX.Pages
{
    public partial class GrossNetCalculatorEmployerResultPage : OnlineAwareCalcResultPage
    {
        public GrossNetCalculatorEmployerResultPage()
        {
            InitializeComponent();


            this.ClearBackButtonTitle();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base handler on every appearance, including each return to this page,
            // not just the first display.
            this.TrackPage();
        }
    }
}
