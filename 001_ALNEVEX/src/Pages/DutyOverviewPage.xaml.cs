using ALNEVEX.Controls;
using ALNEVEX.Data;
using ALNEVEX.Enums;
using ALNEVEX.Extensions;
using ALNEVEX.Model;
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
			// Called on every appearance, including returns to this page, so each visit is
			// tracked.
			this.TrackPage();
		}
	}
}
