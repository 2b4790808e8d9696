/*
 * Maps a bound boolean to Visibility for display: true shows the element, while false or null
 * collapses it so it takes no layout space.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace App.Charting
{
    public sealed class BoolToVisibilityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || (bool)value == false)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        /// <summary>
        /// Reverse conversion throws, so this converter only suits one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
