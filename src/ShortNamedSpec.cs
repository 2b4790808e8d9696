using System.Xml.Serialization;

/// <summary>
/// Base of the elements of a software-systems document; each is named by its SHORT-NAME.
/// </summary>
public class ShortNamedSpec
{
	[XmlElement("SHORT-NAME")]
	public string ShortName;
}
