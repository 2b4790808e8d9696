/*
 * Folds several bound values into one boolean for a multi-binding: false if any value is null,
 * true otherwise; conversion back is not supported.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace App.Charting
{
    public sealed class NoneMatchConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For example, values {1, null} give false, while an empty array gives true.
            if (values.Any(h => h is null))
                return false;

            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
