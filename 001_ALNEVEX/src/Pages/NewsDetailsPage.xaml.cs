/*
 * Xamarin.Forms code-behind for a news details page that loads its XAML, clears the back-button
 * title, and tracks the page whenever it appears.
 */
using ALNEVEX.Views;
using Xamarin.Forms;

namespace ALNEVEX.Pages
{
    using ALNEVEX.Extensions;

    public partial class NewsDetailsPage
    {
        public NewsDetailsPage()
        {
            this.InitializeComponent();
            this.ClearBackButtonTitle();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.TrackPage(null);
        }
    }
}
