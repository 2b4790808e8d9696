public sealed class XcpSettings2 : ProtocolElement
{
    internal XcpSettings2()
    {
    }

    internal XcpSettings2(int id) : base(id)
    {
    }

    [System.Xml.Serialization.XmlAttribute]
    [System.ComponentModel.Category("Data")]
    [System.ComponentModel.TypeConverter(typeof(HexValueConverter))]
    public ushort Version
    {
        get
        {
            return this.version;
        }
        set
        {
            this.version = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Category("Data")]
    [System.ComponentModel.TypeConverter(typeof(ByteOrderConverter))]
    public App.Charting.ByteOrder2 ByteOrder
    {
        get
        {
            // Bit 0 of the communication mode selects the byte order: when set it is MSB_FIRST, otherwise
            // MSB_LAST. This property is derived and read-only, so it is left out of the XML.
            return (((byte)this.commModeBasic & 1) > 0) ? App.Charting.ByteOrder2.MSB_FIRST : App.Charting.ByteOrder2.MSB_LAST;
        }
    }

    /// <summary>
    /// These limits start at their type maximums until real values are assigned.
    /// </summary>
    private byte maxCto = byte.MaxValue;

    private ushort maxDto = ushort.MaxValue;

    private ushort secondaryLimit = ushort.MaxValue;

    private ushort version;

    private ushort[] values;

    private DelimitedStringSet options = new DelimitedStringSet();

    private bravelia.ASAP2.XCP.CommModeBasic commModeBasic;

    private XcpBlockInfo blockInfo;

    private string description;
}
