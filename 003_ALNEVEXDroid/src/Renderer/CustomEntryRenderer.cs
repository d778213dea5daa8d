/*
 * Renders the custom entry on Android once, when the element is attached. It applies vertical
 * centring, a font size in density-independent pixels, a hint colour and an optional font file
 * named by the element.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Widget;
using ALNEVEX.Droid.Helpers;
using ALNEVEX.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomEntry), typeof(ALNEVEX.Droid.Renderer.CustomEntryRenderer))]
namespace ALNEVEX.Droid.Renderer
{
    public class CustomEntryRenderer
        : EntryRenderer
    {
        public CustomEntryRenderer ()
        {
        }

        protected override void OnElementChanged (ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged (e);

            var element = (CustomEntry)Element;

            Control.Gravity = Android.Views.GravityFlags.CenterVertical;
            Control.SetTextSize (ComplexUnitType.Dip, (float)element.FontSize);
            Control.SetHintTextColor (element.HintTextColor.ToAndroid());

            if(!string.IsNullOrEmpty(element.FontName))
            {
                var fontName = element.FontName;
                // A name without a four-character extension gets .ttf added. "ptserif" has no dot,
                // so -1 is compared with 7-4=3 and it becomes "ptserif.ttf"; "ptserif.otf" keeps
                // its name.
                if (fontName.LastIndexOf(".",System.StringComparison.OrdinalIgnoreCase) != (fontName.Length - 4))
                {
                    fontName = string.Format("{0}.ttf", fontName);
                }

                Control.Typeface = Utils.TrySetFont(Context, fontName);
            }
        }
    }
}
