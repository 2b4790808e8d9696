/*
 * Type converter that accepts strings and returns a non-empty string unchanged, but turns empty or
 * null input into null; it also advertises its standard values as a non-exclusive list.
 */
using System;
using System.ComponentModel;
using System.Globalization;

internal sealed class StringOnlyTypeConverter : TypeConverter
{
	public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
	{
		return false;
	}

	public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
	{
		return true;
	}

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		if (sourceType == typeof(string))
		{
			return true;
		}
		return base.CanConvertFrom(context, sourceType);
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		string result = value as string;
		// Non-string values also return null, because the as-cast yields null for them.
		if (!string.IsNullOrEmpty(result))
		{
			return result;
		}
		return null;
	}
}
