/*
 * Maps a bool to Visibility in reverse: true collapses the element and false shows it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace App.Charting
{
    public sealed class InvertedBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value counts as false, so the element stays visible.
            if (value == null)
                return Visibility.Visible;

            return (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// One-way only; the target value is never written back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
