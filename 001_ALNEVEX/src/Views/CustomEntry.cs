/*
 * Extends Entry with three bindable values: a font name, a friendly font name and a colour for the
 * hint text. The two strings default to an empty string, and the colour defaults to a
 * zero-initialised Color struct.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
    public class CustomEntry : Entry
    {
        #region Public Properties
        public static readonly BindableProperty FontNameProperty = BindableProperty.Create("FontName", typeof(string), typeof(CustomEntry), string.Empty);

        public string FontName
        {
            get { return (string)GetValue(FontNameProperty); }
            set { SetValue(FontNameProperty, value); }
        }

        /// <summary>
        /// In the header cell the same pair is set on a label, with FontName as a file name
        /// ("ptserif.ttf") and FriendlyFontName as a family name ("PT Serif").
        /// </summary>
        public static readonly BindableProperty FriendlyFontNameProperty = BindableProperty.Create("FriendlyFontName", typeof(string), typeof(CustomEntry), string.Empty);

        public string FriendlyFontName
        {
            get { return (string)GetValue(FriendlyFontNameProperty); }
            set { SetValue(FriendlyFontNameProperty, value); }
        }

        public static readonly BindableProperty HintTextColorProperty = BindableProperty.Create("HintTextColor", typeof(Color), typeof(CustomEntry), new Color());

        public Color HintTextColor
        {
            get { return (Color)GetValue(HintTextColorProperty); }
            set { SetValue(HintTextColorProperty, value); }
        }
        #endregion
    }
}
