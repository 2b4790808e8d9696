/*
 * Holds one data series' description, name, style, unit, values and indices; only Description is
 * exposed, as an XML attribute grouped under Data.
 */
using System.ComponentModel;
using System.Xml.Serialization;

public sealed class DataSeriesEntry : DescribedBase, IDisplayInfo
{
    private string description;
    private string name;
    private SeriesStyle style;
    private string unit;
    private double[] values;
    private int[] indices;

    [XmlAttribute]
    [Category("Data")]
    public string Description
    {
        get => description;
        set => description = value;
    }
}
