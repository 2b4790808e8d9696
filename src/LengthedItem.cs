/*
 * Exposes an unsigned length as an XML attribute in the Data category, converted through
 * HexValueConverter.
 */
using System.ComponentModel;
using System.Xml.Serialization;

internal sealed class LengthedItem : bar
{
	private uint reserved;

	private uint length;

	[XmlAttribute]
	[Category("Data")]
	[TypeConverter(typeof(HexValueConverter))]
	public uint Length
	{
		get
		{
			return length;
		}
		set
		{
			length = value;
		}
	}
}
