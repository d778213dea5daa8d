/*
 * Builds the page from its XAML, applies a back-button extension when it is created, and calls a
 * tracking extension each time the page appears.
 */
using ALNEVEX.Extensions;
using ALNEVEX.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALNEVEX.Pages
{
	public partial class DutyLimitsTobaccosCalculatorPage
	{
        public DutyLimitsTobaccosCalculatorPage()
        {
            InitializeComponent();
            this.ClearBackButtonTitle();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Called from OnAppearing rather than the constructor, so it repeats on every
            // appearance, not just the first.
            this.TrackPage();
        }
    }
}
