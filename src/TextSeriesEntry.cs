/*
 * Holds a text series' description, count, offset and lines; only Description is exposed, as an
 * XML attribute grouped under Data.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

internal sealed class TextSeriesEntry : DescribedBase, IDisplayInfo
{
    private string description;
    private int count;
    private long offset;
    private List<string> lines;

    [XmlAttribute]
    [Category("Data")]
    public string Description
    {
        get => description;
        set => description = value;
    }
}
