/*
 * Turns a bound sequence of strings into one block of text, one string per line, for one-way
 * display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace App.Charting
{
    public sealed class LinesToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var enumerable = value as IEnumerable<string>;
            if (enumerable != null)
                return string.Join(Environment.NewLine, enumerable.Select(p => p.Replace("_", "__")));
            // Any value that is not a string sequence, including null, yields empty text.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
