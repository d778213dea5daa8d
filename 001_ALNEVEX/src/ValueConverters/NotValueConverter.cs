/*
 * Inverts booleans in both directions, so true gives false; null or any non-boolean value, such as
 * a string, is passed through unchanged.
 */
using ALNEVEX.Mvvm;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ALNEVEX.ValueConverters
{
	public class NotValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var val = value as bool?;
			return val == null ? value : !val;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var val = value as bool?;
			return val == null ? value : !val;
		}
	}
}
