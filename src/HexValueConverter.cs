/*
 * A TypeConverter for unsigned integer properties. ConvertFrom strips a prefix, then parses the
 * rest as hexadecimal into the property's type: ulong, uint, ushort or byte. ConvertTo formats the
 * value through a format string from the table.
 */
using System;
using System.ComponentModel;
using System.Globalization;

internal sealed class HexValueConverter : TypeConverter
{
	public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
	{
		// Only string output is offered, and ConvertTo ignores destinationType.
		return destinationType == typeof(string);
	}

	public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type? destinationType)
	{
		return string.Format(StringTable.Decode(2071397930), value);
	}

	public override bool CanConvertFrom(ITypeDescriptorContext? context, Type sourceType)
	{
		if (sourceType == typeof(string))
		{
			return true;
		}
		return base.CanConvertFrom(context, sourceType);
	}

	public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object value)
	{
		string? text = value as string;
		if (text == null)
		{
			return base.ConvertFrom(context, culture, value);
		}
		// When the text begins with the table prefix in any letter case, two characters are cut.
		// NumberStyles.HexNumber rejects a prefix, so it must go first.
		if (text.StartsWith(StringTable.Decode(2071433226), StringComparison.OrdinalIgnoreCase))
		{
			text = text.Substring(2);
		}
		try
		{
			// context and its PropertyDescriptor must be non-null. The property's declared type
			// picks the parse target: "FF" gives byte 255 for a byte property and 255u for a uint
			// one.
			if (context.PropertyDescriptor.PropertyType == typeof(ulong))
			{
				return ulong.Parse(text, NumberStyles.HexNumber);
			}
			if (context.PropertyDescriptor.PropertyType == typeof(uint))
			{
				return uint.Parse(text, NumberStyles.HexNumber);
			}
			if (context.PropertyDescriptor.PropertyType == typeof(ushort))
			{
				return ushort.Parse(text, NumberStyles.HexNumber);
			}
			if (context.PropertyDescriptor.PropertyType == typeof(byte))
			{
				return byte.Parse(text, NumberStyles.HexNumber);
			}
		}
		catch (Exception ex)
		{
			// Bad digits or overflow ("100" for a byte) are rethrown as ApplicationException. It
			// carries the input, the property type name and the original message.
			throw new ApplicationException(string.Format(StringTable.Decode(2071412807), value, context.PropertyDescriptor.PropertyType.Name, ex.Message), ex);
		}
		// Any other property type, signed ones included, falls through to the base converter.
		return base.ConvertFrom(context, culture, value);
	}
}
