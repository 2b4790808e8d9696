/*
 * Turns a boolean binding value into an opacity: true yields 1.0, while false or null yields 0.4,
 * and converting back leaves the source untouched.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace App.Charting;

public sealed partial class OpacityConverter : IValueConverter
{
	/// <summary>The conversion runs one way only.</summary>
	public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => System.Windows.Data.Binding.DoNothing;

	public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		object obj = value;
		if (obj != null && (bool)value)
		{
			return 1.0;
		}
		return 0.4;
	}
}
