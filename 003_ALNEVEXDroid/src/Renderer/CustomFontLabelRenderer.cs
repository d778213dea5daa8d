/*
 * Renders the custom font label on Android once, when the element is attached. It applies font,
 * size, bold style and line limit to the TextView. Later property changes are not reapplied by
 * this renderer.
 */
using Android.Content;
using Android.Graphics;
using Android.Text.Method;
using ALNEVEX.Droid.Helpers;
using ALNEVEX.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Util;
using Android.Widget;
using Typeface = Android.Graphics.Typeface;

[assembly: ExportRenderer(typeof(CustomFontLabel), typeof(ALNEVEX.Droid.Renderer.CustomFontLabelRenderer))]
namespace ALNEVEX.Droid.Renderer
{
    public class CustomFontLabelRenderer
        : LabelRenderer
    {
        public CustomFontLabelRenderer ()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            var label = (CustomFontLabel)Element;
            var textView = Control;

            UpdateUi(label, textView);
        }

        private void UpdateUi(CustomFontLabel view, TextView control)
        {
            if(!string.IsNullOrEmpty(view.FontName))
            {
                var fontName = view.FontName;
                // A name whose last dot is not four characters from the end gets .ttf, so "Roboto"
                // becomes "Roboto.ttf".
                if (fontName.LastIndexOf(".",System.StringComparison.Ordinal) != (fontName.Length - 4))
                {
                    fontName = string.Format("{0}.ttf", fontName);
                }
                control.Typeface = Utils.TrySetFont(Context, fontName);
            }
            else if (view.Font != Font.Default)
            {
                control.Typeface = view.Font.ToExtendedTypeface (Context);
            }
			
            if (view.FontSize > 0)
            {
                control.TextSize = (float)view.FontSize;
            }
            
            // Runs after the font-name step, so a bold label ends with the typeface from its Font
            // value even when a font name was given.
            if (view.FontAttributes == FontAttributes.Bold) 
            {
                control.Typeface = view.Font.ToExtendedTypeface (Context);
            }

            // Zero or a negative count means no limit, expressed as int.MaxValue lines.
            if (view.MaxNumberOfLines > 0)
            {
                control.SetMaxLines (view.MaxNumberOfLines);
            }
            else
            {
                control.SetMaxLines(int.MaxValue);
            }
        }
    }
}
