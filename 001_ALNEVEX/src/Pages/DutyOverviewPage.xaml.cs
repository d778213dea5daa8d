/*
 * Content page that loads its XAML layout, calls ClearBackButtonTitle once when built, and calls
 * TrackPage each time it appears.
 */
using ALNEVEX.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALNEVEX.Pages
{
	public partial class DutyOverviewPage : ContentPage
	{
		public DutyOverviewPage ()
		{
			InitializeComponent ();
			this.ClearBackButtonTitle();
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			this.TrackPage();
		}
	}
}
