/*
 * Formats doubles as euro amounts using the binding culture's number format; other values,
 * including null, pass through, and converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ALNEVEX.ValueConverters
{
	public class NullableCurrencyValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			object result = value;
			if (value != null && value is double)
			{
				var amount = (double)value;
				var numberFormat = (NumberFormatInfo)culture.NumberFormat.Clone();
				numberFormat.CurrencySymbol = "€";
				// Pattern 2 gives symbol, space, number, e.g. € 1.234,50 in a German culture.
				numberFormat.CurrencyPositivePattern = 2;
				numberFormat.CurrencyNegativePattern = 2;
				result = amount.ToString("C", numberFormat);

			}
			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
