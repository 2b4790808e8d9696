using System.ComponentModel;
using System.Xml.Serialization;

/// <summary>
/// A measurement of the ECU that can be logged (an ASAP2 MEASUREMENT at its address).
/// </summary>
public class MeasurementInfo : BoolValue2
{
    /// <summary>
    /// The number of elements (ARRAY_SIZE); a plain value has one.
    /// </summary>
    internal int count = 1;

    public MeasurementInfo(string name)
    {
        this.Name = name;
    }

    /// <summary>
    /// The data type of one element.
    /// </summary>
    [XmlAttribute]
    [Category("Data")]
    public A2LDataType Format { get; set; }

    internal A2LDataType binh => Format;

    public int GetCount()
    {
        return count;
    }

    internal int bjpg() => GetCount();

    /// <summary>
    /// How raw values of the measurement become physical ones (its COMPU_METHOD).
    /// </summary>
    [XmlIgnore]
    public ConversionMethod Conversion { get; set; }

    /// <summary>How the measurement's value reads: its conversions are linear, with no verbal table.</summary>
    internal Characteristic2.Conversion biqo => new Characteristic2.Conversion(InterpolationMode.LINEAR, null);

    /// <summary>
    /// The physical unit, from the conversion method; empty when it has none.
    /// </summary>
    public string Unit => Conversion?.Unit ?? string.Empty;

    /// <summary>
    /// The lowest parameter access level (of the user preferences) that may see the measurement.
    /// </summary>
    [XmlAttribute]
    public int AccessLevel { get; set; }

    [XmlAttribute]
    [Category("Data")]
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// The slash-separated path of the group the measurement is shown under in the parameter
    /// browser ("Engine/Air"); null puts it at the top level.
    /// </summary>
    [XmlAttribute]
    public string GroupPath { get; set; }

    /// <summary>
    /// The lower and upper limits of the physical value (LOWER_LIMIT, UPPER_LIMIT).
    /// </summary>
    [XmlAttribute]
    [Category("Data")]
    public double MinValue { get; set; }

    [XmlAttribute]
    [Category("Data")]
    public double MaxValue { get; set; }

    internal double biql => MinValue;

    internal double biqm => MaxValue;

    /// <summary>
    /// The number of decimals the value is shown with.
    /// </summary>
    [XmlAttribute]
    [Category("Data")]
    public int Decimals { get; set; }

    public int GetDecimals()
    {
        return Decimals;
    }

    public int GetDefaultDecimals() => GetDecimals();

    internal int bkgk() => GetDecimals();

    /// <summary>
    /// How the measurement's value reads (its conversion kind).
    /// </summary>
    public Characteristic2.Conversion Definition => biqo;
}
