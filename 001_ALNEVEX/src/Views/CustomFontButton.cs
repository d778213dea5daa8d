/*
 * Extends Button with four bindable properties: two font names, an inset thickness and an
 * accessibility text. The class only stores these values; nothing here applies them to how the
 * button is drawn.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
	public class CustomFontButton : Button 
	{		
		/// <summary>
		/// Each property pairs a static BindableProperty with a wrapper property. The lambda names
		/// the property, and OneWay means bound values flow only from the source to this button.
		/// </summary>
		public static readonly BindableProperty FontNameProperty = BindableProperty.Create<CustomFontButton, string>(p => p.FontName, string.Empty, BindingMode.OneWay);
		public string FontName
		{
			get { return (string)GetValue(FontNameProperty); }
			set { SetValue(FontNameProperty, value); }
		}

		public static readonly BindableProperty FriendlyFontNameProperty = BindableProperty.Create<CustomFontButton, string>(p => p.FriendlyFontName, string.Empty, BindingMode.OneWay);
		public string FriendlyFontName
		{
			get { return (string)GetValue(FriendlyFontNameProperty); }
			set { SetValue(FriendlyFontNameProperty, value); }
		}

		/// <summary>
		/// Defaults to default(Thickness), which is zero on all four sides.
		/// </summary>
		public static readonly BindableProperty InsetsProperty = BindableProperty.Create<CustomFontButton, Thickness>(p => p.Insets, default(Thickness), BindingMode.OneWay);
		public Thickness Insets
		{
			get { return (Thickness)GetValue(InsetsProperty); }
			set { SetValue(InsetsProperty, value); }
		}

		public static readonly BindableProperty AccessibilityDescriptionProperty = BindableProperty.Create<CustomFontButton, string>(p => p.AccessibilityDescription, string.Empty, BindingMode.OneWay);
		public string AccessibilityDescription
		{
			get { return (string)GetValue(AccessibilityDescriptionProperty); }
			set { SetValue(AccessibilityDescriptionProperty, value); }
		}

		public CustomFontButton ()
		{
		}
	}
}
