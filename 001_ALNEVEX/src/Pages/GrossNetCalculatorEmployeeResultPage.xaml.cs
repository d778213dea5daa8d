/*
 * Code-behind for a calculator result page: it loads its XAML, calls ClearBackButtonTitle once,
 * and calls TrackPage each time the page appears.
 */
using ALNEVEX.Extensions;
using Xamarin.Forms;

namespace ALNEVEX.Pages
{
    public partial class GrossNetCalculatorEmployeeResultPage : OnlineAwareCalcResultPage
    {
        public GrossNetCalculatorEmployeeResultPage()
        {
            InitializeComponent();
            this.ClearBackButtonTitle();
        }

        protected override void OnAppearing()
        {
            // The base class's appearing logic runs first, before TrackPage.
            base.OnAppearing();
            this.TrackPage();
        }
    }
}
