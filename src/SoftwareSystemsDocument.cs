using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

/// <summary>
/// XmlInclude lets XmlSerializer read and write these derived types where a base type is declared,
/// such as items in SoftwareSystems.
/// </summary>
[XmlInclude(typeof(ShortNamedSpec))]
[XmlInclude(typeof(SoftwareComponent))]
[XmlInclude(typeof(SwInstanceTree))]
[XmlInclude(typeof(ComponentGroup))]
[XmlInclude(typeof(FeatureLink))]
[XmlInclude(typeof(DataElement))]
[XmlInclude(typeof(CalibrationParameter))]
[XmlInclude(typeof(NamedValueList))]
[XmlInclude(typeof(CalibrationEntry))]
internal sealed class SoftwareSystemsDocument
{
	[XmlAttribute]
	public string Id;

	[XmlAttribute("CREATOR-VERSION")]
	public string CreatorVersion;

	[XmlElement("SHORT-NAME")]
	public string ShortName;

	/// <summary>
	/// A member equal to its DefaultValue is left out of the XML by XmlSerializer, so a null Note
	/// or Label writes no element.
	/// </summary>
	[DefaultValue(null)]
	public string Note;

	[DefaultValue(null)]
	public string Label;

	[XmlArray("SW-SYSTEMS")]
	[XmlArrayItem("SW-SYSTEM")]
	[DefaultValue(null)]
	public List<ShortNamedSpec> SoftwareSystems;

	internal SoftwareSystemsDocument(string shortName, string id, string creatorVersion, string note)
	{
		Label = StringTable.Get(2071422556);
		ShortName = shortName;
		Id = id;
		CreatorVersion = creatorVersion;
		// An empty note stays null, so no empty element is written for it.
		if (!string.IsNullOrEmpty(note))
		{
			Note = note;
		}
	}
}
