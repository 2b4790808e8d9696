/*
 * Negates a bound boolean in both directions, so a two-way binding can drive a property with the
 * opposite of its source value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace App.Charting
{
    public sealed class BoolInverter : IValueConverter

    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)

        {
            // A null value becomes false in both directions rather than true; a value that is not
            // a boxed bool throws on the cast.
            if (value == null)
            {
                return false;
            }
            return !(bool)value;
        }



        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)

        {
            if (value == null)
            {
                return false;
            }
            return !(bool)value;
        }
    }
}
