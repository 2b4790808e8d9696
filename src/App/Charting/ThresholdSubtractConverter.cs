using System;
using System.Globalization;
using System.Windows.Data;

namespace App.Charting
{
    public sealed partial class ThresholdSubtractConverter : IValueConverter
    {
        /// <summary>The conversion runs one way only.</summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => System.Windows.Data.Binding.DoNothing;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double number)
            {
                string parameterStr = parameter as string;
                // The threshold parses with the invariant culture, as markup values are culture-neutral.
                if (parameterStr != null && double.TryParse(parameterStr, NumberStyles.Float, CultureInfo.InvariantCulture, out double min))
                {
                    // Below the threshold this returns a boxed double 0, matching the type of the
                    // other branch.
                    return number < min ? 0.0 : number - min;
                }
                return number;
            }
            return value;
        }
    }
}
