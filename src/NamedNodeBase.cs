using System;
using System.ComponentModel;
using System.Xml.Serialization;

/// <summary>
/// A node whose Name is always built from a prefix plus NodeKind.
/// </summary>
internal abstract class NamedNodeBase : NamedEntry2
{
	private App.Charting.NodeType kind;

	[XmlAttribute]
	[CategoryAttribute("Data")]
	[DescriptionAttribute("The unique name of the A2LCCP_NAMEDNODE.")]
	[ReadOnly(true)]
	public sealed override string Name
	{
		// Name ignores the stored base name and follows NodeKind instead, so setting it has no
		// effect on what is read back.
		get
		{
			return StringTable.Get(2071397144) + NodeKind.ToString();
		}
		set
		{
			base.Name = value;
		}
	}

	protected NamedNodeBase(CharacteristicInfo characteristic, int id, int index, App.Charting.NodeType nodeKind)
		: base(id)
	{
		Characteristic = characteristic;
		// Type is always IF_DATA, whatever kind is passed in.
		Type = App.Charting.NodeType.IF_DATA;
		base.Index = index;
		NodeKind = nodeKind;
	}
}
