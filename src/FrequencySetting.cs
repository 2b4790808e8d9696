/// <summary>
/// Named entry with a 16-bit frequency, exposed as an XML attribute in the Data category and edited
/// through HexValueConverter, plus flag and level bytes.
/// </summary>
internal sealed class FrequencySetting : NamedEntry2 {
    private ushort frequency;
    private byte flags;
    private byte level;
    [System.Xml.Serialization.XmlAttribute]
    [System.ComponentModel.CategoryAttribute("Data")]
    [System.ComponentModel.TypeConverterAttribute(typeof(HexValueConverter))]
    public ushort Frequency {
        get {
            return frequency;
        }
        set {
            frequency = value;
        }
    }
}
