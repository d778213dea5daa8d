/*
 * Paints a custom content view's background with a vertical two-colour gradient when the element
 * is attached. The start colour is at the top and the end colour at the bottom.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using ALNEVEX.Droid.Renderer;
using ALNEVEX.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(GradientContentView), typeof(ALNEVEX.Droid.Renderer.GradientContentViewRenderer))]
namespace ALNEVEX.Droid.Renderer
{
    public class GradientContentViewRenderer
        : ViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            base.OnElementChanged(e);

            var element = e.NewElement as GradientContentView;

            // Nothing is painted when the new element is null or another view type.
            if (element == null) 
                return;

            var colors = new[] {element.GradientStartColor.ToAndroid().ToArgb(), element.GradientEndColor.ToAndroid().ToArgb()};

            var gradient = new GradientDrawable(GradientDrawable.Orientation.TopBottom, colors);
            // Devices older than Jelly Bean get the gradient through SetBackgroundDrawable; newer
            // ones get it through the Background property.
            if (Build.VERSION.SdkInt < BuildVersionCodes.JellyBean)
            {
                SetBackgroundDrawable(gradient);
                return;
            }

            Background = gradient;
        }
    }
}
