using System.Xml.Serialization;

/// <summary>
/// An error entry with a name; AttributeName is the name as written to the XML attribute.
/// </summary>
public abstract class UnsupportedError
{
    private string name;

    public virtual string Name
    {
        get { return name; }
        set { name = value; }
    }

    [XmlIgnore]
    public string AttributeName { get; set; }
}
