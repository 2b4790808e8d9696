/*
 * Maps any bound value to a visibility, so an element shows only when its source value is set.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace App.Charting {
    public sealed partial class VisibilityConverter : global::System.Windows.Data.IValueConverter {
        /// <summary>The conversion runs one way only.</summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => System.Windows.Data.Binding.DoNothing;

        public object Convert(object value,Type targetType,object parameter,CultureInfo culture) {
            object input = value;
            // Only null collapses; any other value, even an empty string, gives Visible.
            if (input != null) {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
    }
}
