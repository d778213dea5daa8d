/*
 * Extends Label with a line limit and two font names, held as one-way bindable properties; the
 * class only stores them.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
	public class CustomFontLabel : Label 
	{		
		/// <summary>
		/// Defaults to 0. Nothing in this class limits the line count, so the number is only stored
		/// here, not enforced.
		/// </summary>
		public static readonly BindableProperty MaxNumberOfLinesProperty = BindableProperty.Create<CustomFontLabel, int>(p => p.MaxNumberOfLines, default(int), BindingMode.OneWay);
		public int MaxNumberOfLines
		{
			get { return (int)GetValue(MaxNumberOfLinesProperty); }
			set { SetValue(MaxNumberOfLinesProperty, value); }
		}

		public static readonly BindableProperty FontNameProperty = BindableProperty.Create<CustomFontLabel, string>(p => p.FontName, string.Empty, BindingMode.OneWay);
		public string FontName
		{
			get { return (string)GetValue(FontNameProperty); }
			set { SetValue(FontNameProperty, value); }
		}

		/// <summary>
		/// Both font names default to an empty string, not null.
		/// </summary>
		public static readonly BindableProperty FriendlyFontNameProperty = BindableProperty.Create<CustomFontLabel, string>(p => p.FriendlyFontName, string.Empty, BindingMode.OneWay);
		public string FriendlyFontName
		{
			get { return (string)GetValue(FriendlyFontNameProperty); }
			set { SetValue(FriendlyFontNameProperty, value); }
		}

		public CustomFontLabel ()
		{
		}
	}
}
