/*
 * Converts between text fields and nullable numbers. Doubles are shown in the binding culture and
 * parsed back with a per-platform rule, and ints are parsed with TryParse. Any value that fails to
 * parse becomes null.
 */
using System;
using System.Globalization;
using ALNEVEX.Mvvm;
using Xamarin.Forms;

namespace ALNEVEX.ValueConverters
{
	public class NullableDoubleValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			object result = value;
			// Only a double bound to a string target is formatted; everything else passes through.
			if (value != null && value is double && targetType == typeof(string))
			{
				result = ((double)value).ToString(culture);
			}
			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			double? result = null;
			double convertedValue = 0;
			if (value != null && value is string && targetType == typeof(double?))
			{
				bool converted = false;
				// On Android commas become points and the invariant culture parses, so 3,5 gives
				// 3.5; elsewhere the binding culture decides.
				if (Device.RuntimePlatform == Device.Android)
				{
					converted = double.TryParse(((string)value).Replace(",", "."),
						NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out convertedValue);
				}
				else
				{
					converted = double.TryParse(value.ToString(), NumberStyles.Any,
						culture, out convertedValue);
				}

				if (converted)
				{
					result = convertedValue;
				}
			}
			return result;
		}
	}

	public class NullableIntValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			int? result = null;
			int convertedValue = 0;
			// Empty or non-numeric text gives null, not zero.
			if (value != null && int.TryParse(value.ToString(), out convertedValue))
			{
				result = convertedValue;
			}
			return result;
		}
	}
}
