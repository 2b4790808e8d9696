/*
 * Abstract base adding a Description string, written as an XML attribute and grouped under Data in
 * property grids, with an expandable converter so nested properties show.
 */
using System.ComponentModel;
using System.Xml.Serialization;

[TypeConverter(typeof(ExpandableObjectConverter))]
public abstract class DescribedItem2 : DescribedBase, IDisplayInfo
{
	private string description;

	private InterpolationMode mode;

	private string label;

	protected DescribedItem2()
	{
	}

	protected DescribedItem2(int position)
		: base(position)
	{
	}

	[XmlAttribute]
	[Category("Data")]
	public string Description
	{
		get
		{
			return description;
		}
		set
		{
			description = value;
		}
	}
}
