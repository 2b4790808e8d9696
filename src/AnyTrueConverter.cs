/*
 * Returns true when at least one bound value is a boxed true; values that aren't bools are
 * ignored, and conversion only works from the sources to the target.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

public sealed class AnyTrueConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // OfType<bool> drops nulls and values of any other type, so an empty array, or one holding
        // no true bool, gives false.
        return values.OfType<bool>().Any(value => value);
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException(StringTable.Lookup(2071437949));
    }
}
