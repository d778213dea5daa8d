/*
 * Builds top-to-bottom, two-colour GradientDrawables from Xamarin.Forms colours, which are either
 * passed in directly or looked up by key in the application resources. The dark and light variants
 * use fixed resource pairs, and every call returns a new drawable.
 */
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ALNEVEX.Droid.Helpers
{
    public static class GradientDrawableHelper
    {
        public static GradientDrawable getGradientDrawable(string start, string end)
        {
            var resources = Application.Current.Resources;
            // A missing key or a value that is not a Color throws here, because there is no
            // fallback colour.
            var c_start = (Color)resources[start];
            var c_end = (Color)resources[end];
            return getGradientDrawable(c_start, c_end);
        }

        public static GradientDrawable getGradientDrawable(Color start, Color end)
        {
            // The colours are converted to packed ARGB ints with the start colour first, and
            // TopBottom draws that first colour at the top.
            int[] colors = { start.ToAndroid().ToArgb(), end.ToAndroid().ToArgb() };
            return new GradientDrawable(GradientDrawable.Orientation.TopBottom, colors);
        }

        public static GradientDrawable getDarkGradientDrawable()
        {
            return getGradientDrawable("ALNEVEXDarkBlue", "ALNEVEXVeryDarkBlue");
        }

        /// <summary>
        /// White at the top fading to ALNEVEXGray2 at the bottom.
        /// </summary>
        public static GradientDrawable getLightGradientDrawable()
        {
            var resources = Application.Current.Resources;
            var start = Color.White;
            var end = (Color)resources["ALNEVEXGray2"];
            return getGradientDrawable(start, end);
        }
    }
}
