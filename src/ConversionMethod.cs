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

	public double ToPhysical(double raw)
	{
		return raw * Factor + Offset;
	}
}
