/*
 * Binding converter that shows an element only when the bound value is a string containing a
 * non-whitespace character, and collapses it otherwise.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace App.Charting
{
    public sealed partial class TextToVisibilityConverter : IValueConverter
    {
        /// <summary>The conversion runs one way only.</summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => System.Windows.Data.Binding.DoNothing;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string? input;
            // The as cast yields null for non-string values such as numbers, so those also
            // collapse.
            input = value as string;
            if (input != null)
            {
                return string.IsNullOrWhiteSpace(input) ? Visibility.Collapsed : Visibility.Visible;
            }

            return Visibility.Collapsed;
        }
    }
}
