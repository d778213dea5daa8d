/*
 * Base page whose OnNavigating handler passes http, https and mailto links to
 * BrowserHelper.OpenBrowser.
 */
using System;
using Xamarin.Forms;
using ALNEVEX.Helpers;
namespace ALNEVEX.Pages
{
    public class WebViewPage : ContentPage
    {
        protected void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.StartsWith("http:") || e.Url.StartsWith("https:") || e.Url.StartsWith("mailto:"))
            {
                BrowserHelper.OpenBrowser(e.Url);
                // Cancelling stops the web view from loading the link itself; URLs with any other
                // prefix load normally.
                e.Cancel = true;
            }
        }
    }
}
