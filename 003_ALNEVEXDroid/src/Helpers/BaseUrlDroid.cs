/*
 * Registers an IBaseUrl with DependencyService whose resource base URL is the Android asset
 * folder.
 */
using ALNEVEX.Helpers;
using Xamarin.Forms;

[assembly: Dependency(typeof(ALNEVEX.Droid.Helpers.BaseUrlDroid))]

namespace ALNEVEX.Droid.Helpers
{
    public class BaseUrlDroid : IBaseUrl
    {
        public string ResourceBaseUrl => "file:///android_asset/";
    }
}
