/*
 * Turns a string into a color: empty gives the default color, Accent gives the platform accent,
 * and anything else is read as hex; converting back gives null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ALNEVEX.ValueConverters
{
	public class StringToColorConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{           
			switch (value.ToString())
			{
				case "":
					return Color.Default;
				case "Accent":
					return Color.Accent;
				default:
					return Color.FromHex(value.ToString());
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}
