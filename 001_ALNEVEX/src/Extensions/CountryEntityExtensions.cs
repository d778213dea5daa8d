/*
 * Builds the flag image file name for a country. It lowercases the code, remaps a few codes, and
 * returns flag_<code>.png, under a flags/ folder on every platform except Android.
 */
using System;
using ALNEVEX.Core.Database.Entities;

using Xamarin;
using Xamarin.Forms;

namespace ALNEVEX.Extensions
{
    public static class CountryEntityExtensions
    {
		public static string Icon(this CountryEntity country)
        {
			// Example: FR_RE becomes fr, so the result is flag_fr.png.
			var fixedCountryCode = country.Code.ToLowerInvariant()
			                   .Replace("fr_gd", "fr")
			                   .Replace("fr_mq", "fr")
			                   .Replace("fr_re", "fr")
			                   .Replace("xi", "gb");

			var image = $"flag_{fixedCountryCode}.png";
            if (Device.RuntimePlatform != Device.Android)
            {
                image = $"flags/{image}";
            }
			return image;
        }
	}
}
