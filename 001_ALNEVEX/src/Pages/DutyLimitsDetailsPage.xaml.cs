/*
 * Shows a page whose web view hands off web links to an external browser and records each
 * appearance.
 */
using System;
using Xamarin.Forms;
using ALNEVEX.Extensions;
using ALNEVEX.Helpers;

namespace ALNEVEX.Pages
{
    public partial class DutyLimitsDetailsPage : ContentPage
    {
	    public DutyLimitsDetailsPage ()
	    {
		    InitializeComponent();
		    this.ClearBackButtonTitle();
	    }

		protected override void OnAppearing()
		{
			base.OnAppearing();
			this.TrackPage();
		}

        void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Any URL starting with "http", including "https", opens in the browser and its
            // in-page navigation is cancelled; other schemes load normally.
            if (e.Url.StartsWith("http"))
            {
                BrowserHelper.OpenBrowser(e.Url);
                e.Cancel = true;
            }
        }
    }
}
