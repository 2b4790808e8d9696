/*
 * Described element whose Description is a plain string stored as an XML attribute in the Data
 * category.
 */
using System.ComponentModel;
using System.Xml.Serialization;

public sealed partial class DescribedNote : DescribedBase, IDisplayInfo, IImageHeader
{
    private string description;

    [XmlAttribute]
    [Category("Data")]
    public string Description
    {
        get { return description; }
        set { description = value; }
    }
}
