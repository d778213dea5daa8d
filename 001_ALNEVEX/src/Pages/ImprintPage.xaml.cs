/*
 * Imprint screen that is a plain ContentPage, unlike HelpPage, so it gets no inherited
 * OnNavigating handler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALNEVEX.Analytics;
using ALNEVEX.Helpers;
using ALNEVEX.Extensions;

namespace ALNEVEX.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ImprintPage : ContentPage
	{
        public ImprintPage()
		{
			InitializeComponent ();
            this.ClearBackButtonTitle();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Calling this here rather than in the constructor means TrackPage runs on every
            // display, including returns to the page.
            this.TrackPage();
        }
    }
}
