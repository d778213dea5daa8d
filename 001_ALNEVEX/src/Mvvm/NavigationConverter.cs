/*
 * Converts only from page to view model: ConvertBack wraps an INavigation in a
 * ViewModelNavigation, and Convert throws NotSupportedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ALNEVEX.Mvvm
{
    internal class NavigationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new ViewModelNavigation((INavigation)value);
        }
    }
}
