/*
 * Base for named entries whose displayed and serialized name comes from their node kind; each is
 * of type IF_DATA and tied to a characteristic.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

internal abstract class NamedNodeBase : NamedEntry2
{
	private App.Charting.Asap2Keyword kind;

	[XmlAttribute]
	[CategoryAttribute("Data")]
	[DescriptionAttribute("The unique name of the A2LCCP_NAMEDNODE.")]
	[ReadOnly(true)]
	public sealed override string Name
	{
		get
		{
			// The name is a fixed prefix plus NodeKind's text, so it changes whenever NodeKind
			// changes.
			return StringTable.Get(2071397144) + NodeKind.ToString();
		}
		set
		{
			base.Name = value;
		}
	}

	[XmlIgnore]
	[Browsable(false)]
	public App.Charting.Asap2Keyword NodeKind
	{
		get
		{
			return kind;
		}
		set
		{
			kind = value;
		}
	}

	/// <summary>
	/// The node this entry belongs to.
	/// </summary>
	[XmlIgnore]
	[Browsable(false)]
	public CharacteristicInfo Characteristic { get; set; }

	protected NamedNodeBase(CharacteristicInfo characteristic, int id, int index, App.Charting.Asap2Keyword nodeKind)
		: base(id)
	{
		Characteristic = characteristic;
		// Type is fixed here whatever node kind is passed in.
		Type = App.Charting.Asap2Keyword.IF_DATA;
		base.Index = index;
		NodeKind = nodeKind;
	}
}
