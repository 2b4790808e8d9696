/*
 * WPF converter that shows the bound element while the value is null and hides it otherwise.
 */
using binding = System.Windows.Data;

using csharp = System;

using unity = System.Windows;

namespace App.Charting
{
    public sealed class NullToVisibilityConverter : binding.IValueConverter
    {
        public object Convert(object @as, csharp.Type by, object @if, System.Globalization.CultureInfo @in)
        {
            object @is = @as;
            if (@is == null)
            {
                return unity.Visibility.Visible;
            }

            // Hidden, unlike Collapsed, keeps the element's layout space.
            return unity.Visibility.Hidden;
        }

        public object ConvertBack(object @as, csharp.Type by, object @if, System.Globalization.CultureInfo @in)
        {
            // DoNothing tells the binding to leave the source unchanged.
            return binding.Binding.DoNothing;
        }
    }
}
