/*
 * Holds a series' description, record kind, axis, range, first and last index and lengths; only
 * Description is exposed, as an XML attribute.
 */
using System.ComponentModel;
using System.Xml.Serialization;

public sealed class NamedDataSeries : DescribedBase, IDigest, IDisplayInfo
{
    private string description;
    private RecordKind kind;
    private SeriesAxis axis;
    private SeriesRange range;
    private uint firstIndex;
    private uint lastIndex;
    /// <summary>
    /// Each instance gets its own copy of the shared PrimaryLengths array, so changing it here
    /// leaves the shared one as it was.
    /// </summary>
    private int[] lengths = (int[])CharacteristicInfo.PrimaryLengths.Clone();

    internal NamedDataSeries(int capacity) : base(capacity)
    {
    }

    internal NamedDataSeries()
    {
    }

    [XmlAttribute]
    [Category("Data")]
    public string Description
    {
        get => description;
        set => description = value;
    }
}
