/*
 * Builds a maps URI for the current platform from coordinates and opens it. iOS gets an Apple Maps
 * query, Android a geo URI with the escaped label, and other platforms nothing.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ALNEVEX.Helpers
{
    public static class MapHelper
    {
        /// <summary>
        /// Open external map with given coordinates.
        /// </summary>
        /// <param name="latitude">Place latitude.</param>
        /// <param name="longitude">Place longitude.</param>
        /// <param name="label">Location label.</param>
        public static void ShowLocationInExternalMap(double latitude, double longitude, string label)
        {
            string urlScheme = null;

            var isIOS = Device.RuntimePlatform == Device.iOS;
            // Invariant culture keeps the decimal separator a dot. In a German locale, 48.2 would
            // otherwise print as 48,2 and break the comma-separated coordinate pair.
            if (isIOS)
            {
                // Apple Maps:    http://maps.apple.com/?q=<lat>,<lng>

                urlScheme = string.Format("http://maps.apple.com/?q={0},{1}",
                    latitude.ToString(CultureInfo.InvariantCulture), 
                    longitude.ToString(CultureInfo.InvariantCulture));
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                // Android: => "geo:0,0?q=<lat>,<lng>(<label>)"

                urlScheme = string.Format("geo:0,0?q={0},{1}({2})",
                    latitude.ToString(CultureInfo.InvariantCulture),
                    longitude.ToString(CultureInfo.InvariantCulture),
                    System.Uri.EscapeDataString(label));
            }

            // urlScheme stays null on other platforms, which skips opening. Errors while opening
            // are caught and dropped.
            if (!String.IsNullOrWhiteSpace(urlScheme))
            {
                try
                {
                    Device.OpenUri(new Uri(urlScheme));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
