/*
 * Web view subclass that adds three bindable bool settings: vertical bounce is on by default, and
 * phone-number and link detection are off by default.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
    public class BaseUrlWebView : WebView
    {
        /// <summary>
        /// Each property stores its value only through its bindable property, so it can be set from
        /// XAML, styles or bindings; this class does nothing else with the values.
        /// </summary>
        public static readonly BindableProperty AlwaysBounceVerticalProperty = BindableProperty.Create ("AlwaysBounceVertical", typeof(bool), typeof(BaseUrlWebView), true);

        public static readonly BindableProperty DetectPhoneNumbersProperty = BindableProperty.Create ("DetectPhoneNumbers", typeof(bool), typeof(BaseUrlWebView), false);

        public static readonly BindableProperty DetectLinksProperty = BindableProperty.Create ("DetectLinks", typeof(bool), typeof(BaseUrlWebView), false);

        public bool AlwaysBounceVertical
        {
            get { return (bool)GetValue(AlwaysBounceVerticalProperty); }
            set { SetValue(AlwaysBounceVerticalProperty, value); }
        }

        public bool DetectPhoneNumbers
        {
            get { return (bool)GetValue(DetectPhoneNumbersProperty); }
            set { SetValue(DetectPhoneNumbersProperty, value); }
        }

        public bool DetectLinks 
        {
            get { return (bool)GetValue(DetectLinksProperty); }
            set { SetValue(DetectLinksProperty, value); }
        }
    }
}
