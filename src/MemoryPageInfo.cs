/*
 * Describes one memory page by number, name, address, segment, length and page type, for XML
 * serialization and categorised property display. Address and Length are written as XML attributes
 * and shown in hex through HexValueConverter.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using bravelia.ASAP2.CCP;

public sealed partial class MemoryPageInfo : NamedEntry2
{
    private ushort number;
    private string name;
    private uint address;
    private byte segment;
    private uint length;
    private CCP_MEMORY_PAGE_TYPE pageType;

    [XmlAttribute]
    [Category("Data")]
    [TypeConverter(typeof(HexValueConverter))]
    public uint Address
    {
        get { return address; }
        set { address = value; }
    }

    [XmlAttribute]
    [Category("Data")]
    [TypeConverter(typeof(HexValueConverter))]
    public uint Length
    {
        get { return length; }
        set { length = value; }
    }

    public override string ToString()
    {
        // Builds the text from a format string in StringTable, filled with Name, Address and
        // Length.
        return string.Format(StringTable.Get(2071397296), Name, Address, Length);
    }
}
