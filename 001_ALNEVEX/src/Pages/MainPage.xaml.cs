/*
 * Content page that shows a logo image as its navigation bar title and reports each appearance to
 * page tracking.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALNEVEX.Extensions;

namespace ALNEVEX.Pages
{
	public partial class MainPage : ContentPage
	{
		public MainPage()
		{
			InitializeComponent();
			NavigationPage.SetTitleIcon(this, "alnevex_logo.png");
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			PageExtensions.TrackPage (this, null);
		}
	}
}
