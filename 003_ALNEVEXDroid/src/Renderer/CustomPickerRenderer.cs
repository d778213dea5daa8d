/*
 * Renders the custom picker on Android once, when the element is attached. Its text field gets a
 * visible cursor, the element's text colour, a size in scale-independent pixels and an optional
 * font file named by the element.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using ALNEVEX.Droid.Helpers;
using ALNEVEX.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;
using Typeface = Android.Graphics.Typeface;

[assembly: ExportRenderer(typeof(CustomPicker), typeof(ALNEVEX.Droid.Renderer.CustomPickerRenderer))]
namespace ALNEVEX.Droid.Renderer
{
    public class CustomPickerRenderer
        : PickerRenderer
    {
        public CustomPickerRenderer ()
        {
        }

        protected override void OnElementChanged (ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged (e);
            var element = (CustomPicker)e.NewElement;

            var editText = Control;

            editText.SetCursorVisible (true);
            editText.SetTextColor  (element.TextColor.ToAndroid ());
            // Unlike the entry renderer, the size is in scaled pixels, so it follows the user's
            // font-scale setting.
            editText.SetTextSize (ComplexUnitType.Sp, (float)element.FontSize);

            if(!string.IsNullOrEmpty(element.FontName))
            {
                var fontName = element.FontName;
                // A name such as "Lato" has no dot, so -1 is compared with 4-4=0 and it becomes
                // "Lato.ttf".
                if (fontName.LastIndexOf(".", System.StringComparison.Ordinal) != (fontName.Length - 4))
                {
                    fontName = string.Format("{0}.ttf", fontName);
                }

                Control.Typeface = Utils.TrySetFont(Context, fontName);
            }
        }
    }
}
