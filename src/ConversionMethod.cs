using System.ComponentModel;
using System.Xml.Serialization;

/// <summary>
/// An ASAP2 conversion method (COMPU_METHOD): how raw values become physical ones, and their
/// unit.
/// </summary>
public sealed class ConversionMethod : DescribedBase
{
	private string unit;

	[XmlAttribute]
	[Category("Data")]
	public string Unit
	{
		get
		{
			return unit;
		}
		set
		{
			unit = value;
		}
	}

	/// <summary>
	/// The linear conversion's factor and offset: physical = raw * Factor + Offset.
	/// </summary>
	[XmlAttribute]
	[Category("Data")]
	public double Factor { get; set; } = 1.0;

	[XmlAttribute]
	[Category("Data")]
	public double Offset { get; set; }

	/// <summary>
	/// The conversion type of the COMPU_METHOD (LINEAR, TAB_VERB, ...). It hides the node's A2L
	/// keyword, which stays reachable as CharacteristicInfo.Type.
	/// </summary>
	[XmlIgnore]
	[Category("Data")]
	public new InterpolationMode Type { get; set; } = InterpolationMode.LINEAR;

	/// <summary>
	/// The conversion table the method refers to (COMPU_TAB_REF): for TAB_VERB a SortedFloatTable
	/// of the texts by raw value; null for a formula or linear conversion.
	/// </summary>
	[XmlIgnore]
	[Browsable(false)]
	public DescribedItem2 Table { get; set; }

	public double ToPhysical(double raw)
	{
		return raw * Factor + Offset;
	}
}
