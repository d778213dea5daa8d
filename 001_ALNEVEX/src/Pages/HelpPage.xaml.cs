/*
 * Help screen built on WebViewPage, which lets it reuse that page's OnNavigating link handler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALNEVEX.Analytics;
using ALNEVEX.Helpers;
using ALNEVEX.Extensions;

namespace ALNEVEX.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HelpPage : WebViewPage
	{
        public HelpPage()
		{
            InitializeComponent();
            this.ClearBackButtonTitle();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs on every display, not just after construction, so TrackPage is
            // called once per visit.
            this.TrackPage();
        }
    }
}
