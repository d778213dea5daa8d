/*
 * Builds the page from XAML, sets the aspect container's ratio, and calls TrackPage each time it
 * appears.
 */
using ALNEVEX.Views;
using Xamarin.Forms;
using ALNEVEX.Extensions;

namespace ALNEVEX.Pages
{
	public partial class CommuterCalculatorPage : ContentPage
	{
		public CommuterCalculatorPage ()
		{
			// Must run first, since it assigns AspectContainer.
			InitializeComponent ();
			this.ClearBackButtonTitle ();
			AspectContainer.AspectRatio = 1.775;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing ();
			this.TrackPage (null);
		}
	}
}
