/*
 * Multi-binding converter that returns whether every bound bool is true.
 */
using System.Linq;

namespace App.Charting
{
    public sealed class AllTrueConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // OfType skips values that are not bool, so an input with no bools at all yields true.
            return values.OfType<bool>().All(b => b == true);
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("ELDEVO_MultiConverterConvertBack");
        }
    }
}
