/*
 * An abstract base that adds a stored, XML-serialized name to CharacteristicInfo. DisplayName
 * reads back through the virtual Name, so a subclass that overrides Name changes both, and setting
 * DisplayName has no effect.
 */
using System.ComponentModel;
using System.Xml.Serialization;

public abstract class DescribedBase : CharacteristicInfo
{
	private string name;

	protected DescribedBase()
	{
	}

	protected DescribedBase(int position)
		: base(position)
	{
	}

	[XmlAttribute]
	[CategoryAttribute("Data")]
	[DescriptionAttribute("The unique name of the A2LNAMEDNODE.")]
	public override string Name
	{
		get
		{
			DescribedBase node = this;
			return node.name;
		}
		set
		{
			name = value;
		}
	}

	[XmlIgnore]
	[Browsable(false)]
	[CategoryAttribute("Data")]
	public virtual string DisplayName
	{
		get
		{
			DescribedBase node = this;
			return node.Name;
		}
		set
		{
		}
	}
}
