using Xamarin.Forms;

namespace ALNEVEX.Views
{
    /// <summary>
    /// Picker carrying a font file name and a second text colour as bindable properties; the
    /// Android renderer applies the font.
    /// </summary>
    public class CustomPicker : Picker
    {
        #region Public Properties
        public static readonly BindableProperty FontNameProperty = BindableProperty.Create("FontName", typeof(string), typeof(CustomPicker), string.Empty);

        public string FontName
        {
            get { return (string)GetValue(FontNameProperty); }
            set { SetValue(FontNameProperty, value); }
        }

        public static readonly BindableProperty TextWhiteColorProperty = BindableProperty.Create("TextWhiteColor", typeof(Color), typeof(CustomPicker), Color.White);

        public Color TextWhiteColor
        {
            get { return (Color)GetValue(TextWhiteColorProperty); }
            set { SetValue(TextWhiteColorProperty, value); }
        }
        #endregion
    }
}
