/*
 * Code-behind for a Xamarin.Forms result page that loads its XAML, clears the back button title,
 * and records each appearance through TrackPage.
 */
using Xamarin.Forms;
using ALNEVEX.Extensions;

namespace ALNEVEX.Pages
{
	public partial class GrossNetCalculatorFamilyBonusResultPage : OnlineAwareCalcResultPage
    {
		public GrossNetCalculatorFamilyBonusResultPage()
		{
			InitializeComponent();
			this.ClearBackButtonTitle ();
		}
		
		protected override void OnAppearing()
		{
			
			base.OnAppearing ();
			
			// Runs after the base appearing logic and passes no argument, so it executes each time
			// the page appears.
			this.TrackPage(null);	
		}

	}
}
