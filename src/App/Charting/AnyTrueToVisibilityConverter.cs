/*
 * Turns several bound values into one visibility: visible when any of them is a boolean true,
 * otherwise collapsed; values that are not booleans, such as unset bindings, are ignored.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace App.Charting;

public sealed class AnyTrueToVisibilityConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        return (!values.OfType<bool>().Any((bool val) => val)) ? Visibility.Collapsed : Visibility.Visible;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
