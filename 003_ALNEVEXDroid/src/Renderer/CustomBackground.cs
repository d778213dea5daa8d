/*
 * Applies a drawable as a view's background, using SetBackgroundDrawable below Jelly Bean and the
 * Background property from Jelly Bean onward.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;

namespace ALNEVEX.Droid.Renderer
{
    public class CustomBackground
    {
        public static void setBackground(View view, Drawable gradient)
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.JellyBean)
            {
                view.SetBackgroundDrawable(gradient);
            }
            else
            {
                view.Background = gradient;
            }

        }

    }
}
