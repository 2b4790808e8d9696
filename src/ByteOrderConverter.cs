using System;
using System.ComponentModel;

/// <summary>
/// Offers the two byte orders (big and little endian) for a ByteOrder2 property in a grid.
/// </summary>
internal sealed class ByteOrderConverter : EnumConverter
{
	public ByteOrderConverter(Type type)
		: base(type)
	{
	}

	public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
	{
		return new StandardValuesCollection(new[] { App.Charting.ByteOrder2.MSB_FIRST, App.Charting.ByteOrder2.MSB_LAST });
	}

	public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
	{
		return true;
	}
}
