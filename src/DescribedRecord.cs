/*
 * Sealed record exposing a Description string as an XML attribute under the Data category; the
 * property reads and writes its backing field with no checks.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

internal sealed class DescribedRecord : DescribedBase, IDisplayInfo
{
	private string id;

	private string title;

	private MeasurementInfo measurement;

	private Characteristic2 characteristic;

	private string description;

	private List<string> tags;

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
