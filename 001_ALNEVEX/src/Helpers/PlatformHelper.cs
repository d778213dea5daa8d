/*
 * Picks the first argument on Android and the second on any other platform.
 */
using Xamarin.Forms;

namespace ALNEVEX.Helpers
{
    public static class PlatformHelper
    {
        public static T OnPlatform<T>(T android, T ios)
        {
            return Device.RuntimePlatform == Device.Android ?
                android : ios;
        }
    }
}
