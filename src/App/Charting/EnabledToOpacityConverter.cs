/*
 * Returns an opacity for a binding: 1 when the BitItem at the index given by the converter
 * parameter is enabled, and 0.4 for a disabled item, a missing parameter, a value that is not an
 * ObservableCollection<BitItem>, or an index at or past the end.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;

namespace App.Charting
{
    public sealed class EnabledToOpacityConverter: IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || !(value is ObservableCollection<BitItem>) || parameter == null)
                return 0.4;

            ObservableCollection<BitItem> lgs = (ObservableCollection<BitItem>)value;
            // The parameter may be a string or a number, since Convert.ToInt16 accepts either, for
            // example "3" from XAML.
            short idx = System.Convert.ToInt16(parameter);

            if (!lgs.Any() || lgs.Count <= idx)
                return 0.4;

            if (lgs[idx].IsEnabled)
                return 1;

            return 0.4;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: converting an opacity back into the collection is refused.
            throw new NotSupportedException();
        }
        #endregion
    }
}
