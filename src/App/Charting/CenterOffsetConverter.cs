/*
 * Converts a numeric value into half of its difference from a number given as the converter
 * parameter, for use as a centring offset.
 */
namespace App.Charting
{
    public sealed class CenterOffsetConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var item = System.Convert.ToDouble(value);
            // The parameter must be a numeric string and is parsed with invariant culture; for
            // example, value 100 and parameter "20" give (100 - 20) / 2 = 40.
            var asdf = double.Parse((parameter as string), System.Globalization.CultureInfo.InvariantCulture);
            return (item - asdf) / 2;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
