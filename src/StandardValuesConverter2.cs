/*
 * Converter reporting that it offers standard values and that only those values are valid.
 */
using System.ComponentModel;

internal sealed class StandardValuesConverter2 : TypeConverter
{
	public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
	{
		return true;
	}

	public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
	{
		return true;
	}
}
