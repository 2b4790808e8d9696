/// <summary>
/// A bct with address, flags and length words. Only Length is exposed; it is serialized as an XML
/// attribute, listed under the Data category and converted by HexValueConverter.
/// </summary>
internal sealed class SizedBlock : bct
{
    private uint address;
    private uint flags;
    private uint length;

    [System.Xml.Serialization.XmlAttribute]
    [System.ComponentModel.Category("Data")]
    [System.ComponentModel.TypeConverter(typeof(HexValueConverter))]
    public uint Length
    {
        get
        {
            return this.length;
        }
        set
        {
            this.length = value;
        }
    }
}
