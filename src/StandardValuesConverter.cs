/*
 * Tells designers that the type offers a list of standard values and that only those values are
 * allowed.
 */
#nullable enable
using System.ComponentModel;

internal sealed class StandardValuesConverter : TypeConverter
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
