/*
 * Describes a package with a name, parent, version, location, checksum, size and settings. The
 * type converter lets property grids expand it in place; only Version is exposed here.
 */
using System.ComponentModel;
using System.Xml.Serialization;

[TypeConverter(typeof(ExpandableObjectConverter))]
public sealed class PackageInfo
    : DescribedBase
{
    private string name;
    private PackageInfo parent;
    private string version;
    private string location;
    private string checksum;
    private uint size;
    private SettingsBlock settings;

    /// <summary>
    /// XmlAttribute makes XmlSerializer write Version as an attribute, not as a child element, and
    /// Category groups it under "Data".
    /// </summary>
    [XmlAttribute]
    [Category("Data")]
    public string Version
    {
        get
        {
            return version;
        }

        set
        {
            version = value;
        }
    }
}
