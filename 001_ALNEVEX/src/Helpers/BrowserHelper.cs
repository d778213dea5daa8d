/*
 * Opens a URL in an in-app browser tinted with the app's colours when the share plugin reports
 * support. Otherwise it hands the URI to the platform.
 */
using System;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Xamarin.Forms;

namespace ALNEVEX.Helpers
{
    public static class BrowserHelper
    {
        /// <summary>
        /// Opens web browser and navigates to the specific url.
        /// </summary>
        /// <param name="url">The url.</param>
        public static void OpenBrowser(string url)
        {
            if (CrossShare.IsSupported)
            {
                // RGB (25, 70, 100) tints both the Safari bar and the Chrome toolbar; controls are
                // white.
                var barColor = new ShareColor(25,70,100);
                var controlColor = new ShareColor(255,255,255);

                BrowserOptions options = new BrowserOptions
                {
                    UseSafariWebViewController = true,
                    SafariBarTintColor = barColor,
                    SafariControlTintColor = controlColor,
                    ChromeShowTitle = true,
                    ChromeToolbarColor = barColor
                };

                CrossShare.Current.OpenBrowser(url, options);
            }
            else
            {
                try
                {
                    // new Uri throws on a malformed or relative string. That error, and any error
                    // from opening, is caught and ignored.
                    Device.OpenUri(new Uri(url));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
