/*
 * Renders the custom font button on Android. The font is applied when the element is attached and
 * again whenever its font property changes. Both paths go through one update that sets the
 * typeface, text size and content description. The typeface loader falls back from app assets to a
 * file path and then to the default typeface.
 */
using System;
using System.ComponentModel;
using ALNEVEX.Droid.Helpers;
using ALNEVEX.Views;
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomFontButton), typeof(ALNEVEX.Droid.Renderer.CustomFontButtonRenderer))]
namespace ALNEVEX.Droid.Renderer
{
    public class CustomFontButtonRenderer
        : ButtonRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            UpdateFont(e.NewElement as CustomFontButton);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only font changes re-run the update; other property changes reach just the base
            // renderer.
            if (e.PropertyName == Button.FontProperty.PropertyName)
            {
                UpdateFont(sender as CustomFontButton);
            }

            base.OnElementPropertyChanged(sender, e);
        }

        private void UpdateFont(CustomFontButton button)
        {
            // Null when the element is not a CustomFontButton, for example when NewElement is null
            // on detach.
            if (button != null)
            {
                // A named font wins over the Font value, which is used only when no name is set
                // and it differs from the default.
                if(!string.IsNullOrEmpty(button.FontName))
                {
                    var fontName = button.FontName;
                    if (fontName.LastIndexOf(".", StringComparison.Ordinal) != (fontName.Length - 4))
                    {
                        fontName = string.Format("{0}.ttf", fontName);
                    }

                    Control.Typeface = TrySetFont(fontName);
                }
                else if (button.Font != Font.Default)
                {
                    Control.Typeface = button.Font.ToExtendedTypeface (Context);
                }

                // Zero or negative sizes keep whatever size the control already has.
                if (button.FontSize > 0)
                {
                    Control.TextSize = (float)button.FontSize;
                }

                if(!string.IsNullOrWhiteSpace(button.AccessibilityDescription))
                {
                    Control.ContentDescription = button.AccessibilityDescription;
                }
            }
        }

        private Typeface TrySetFont(string fontName)
        {
            try
            {
                return Typeface.CreateFromAsset(Context.Assets, "fonts/" + fontName);
            }
            catch (Exception ex)
            {
                Console.WriteLine("not found in assets. Exception: {0}", ex);
                // Each failure is logged before the next source is tried, so a missing font ends
                // in the default typeface rather than an exception.
                try
                {
                    return Typeface.CreateFromFile("fonts/" + fontName);
                }
                catch (Exception ex2)
                {
                    Console.WriteLine("not found by file. Exception: {0}", ex2);

                    return Typeface.Default;
                }
            }
        }
    }
}
