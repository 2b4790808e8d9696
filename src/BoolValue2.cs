using System.ComponentModel;
using System.Xml.Serialization;

/// <summary>
/// An ASAP2 node that lives at an ECU address (measurements and characteristics).
/// </summary>
public abstract class BoolValue2 : DescribedBase
{
	internal uint biyk;

	protected BoolValue2()
	{
	}

	protected BoolValue2(int position)
		: base(position)
	{
	}

	[XmlAttribute]
	[Category("Data")]
	[TypeConverter(typeof(HexValueConverter))]
	public uint Address
	{
		get
		{
			return biyk;
		}
		set
		{
			biyk = value;
		}
	}
}
