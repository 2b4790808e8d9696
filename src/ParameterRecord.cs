/*
 * Base for parameter records shown in a property grid and serialised as XML attributes, holding a
 * short name, a byte order, a unit, a conversion method and a display identifier. The unit comes
 * from an explicit override or else from the conversion method, and is cached until the override
 * or the conversion changes. ToString shows the display identifier when one is set, or else the
 * name from the base.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

public abstract class ParameterRecord : BoolValue2
{
    internal static readonly char[] Separators;

    protected string shortName;

    protected string text = string.Empty;

    protected App.Charting.ByteOrder2 byteOrder;

    protected string unitOverride;

    private ConversionMethod conversion;

    private List<DescribedNode> nodes;

    protected string identifier;

    private string cachedUnit;

    /// <summary>
    /// Reset to NotSet on every ByteOrder write, so any value stored here before is dropped.
    /// </summary>
    private App.Charting.ByteOrder2 resolvedByteOrder;

    private double lowerValue;

    private double upperValue;

    private int cachedIndex = -1;

    [XmlAttribute]
    [Category("Data")]
    [Description("If not explicitly set, the value from A2LMOD_COMMON is taken.")]
    [TypeConverter(typeof(FixedValuesConverter))]
    public App.Charting.ByteOrder2 ByteOrder
    {
        set
        {
            byteOrder = value;
            resolvedByteOrder = App.Charting.ByteOrder2.NotSet;
        }
    }

    [Category("Data")]
    [XmlAttribute]
    [TypeConverter(typeof(StringOnlyTypeConverter))]
    public string Unit
    {
        get
        {
            // Null means not yet worked out, so a null result is not kept and the lookup runs
            // again on each read while neither source gives a unit.
            if (cachedUnit != null)
            {
                return cachedUnit;
            }
            // An empty override counts as unset: with override "" and a conversion unit of "rpm",
            // the property reads "rpm".
            if (!string.IsNullOrEmpty(unitOverride))
            {
                cachedUnit = unitOverride;
            }
            else
            {
                ConversionMethod conversionMethod = this.Conversion;
                cachedUnit = ((conversionMethod != null) ? conversionMethod.Unit : null);
            }
            return cachedUnit;
        }
        set
        {
            unitOverride = value;
            // Clearing the cache makes the next read recompute, so setting null or an empty string
            // brings back the conversion's unit.
            cachedUnit = null;
        }
    }

    /// <summary>
    /// The conversion method that turns raw values into physical ones.
    /// </summary>
    [XmlIgnore]
    [Browsable(false)]
    public ConversionMethod Conversion
    {
        get
        {
            return conversion;
        }
        set
        {
            conversion = value;
            // The unit may come from the conversion, so a new conversion makes the cached unit
            // stale.
            cachedUnit = null;
        }
    }

    /// <summary>
    /// The ASAP2 DISPLAY_IDENTIFIER, shown instead of the name when set.
    /// </summary>
    [XmlAttribute]
    [Category("Data")]
    public string DisplayIdentifier
    {
        get
        {
            return identifier;
        }
        set
        {
            identifier = value;
        }
    }

    protected ParameterRecord()
    {
    }

    internal ParameterRecord(int id)
        : base(id)
    {
    }

    public sealed override string ToString()
    {
        // An empty display identifier counts as unset, just as null does.
        if (!string.IsNullOrEmpty(DisplayIdentifier))
        {
            return DisplayIdentifier;
        }
        return Name;
    }
}
