/*
 * Describes a parameter item with name, format, conversion, layout, limits, byte order and two
 * nested span descriptors. Unit is resolved lazily: a non-empty override wins, otherwise the
 * conversion method's unit is used, and the result is cached until the setter clears it. Setting
 * ByteOrder also resets the stored effective byte order to NotSet. LeftSpan and RightSpan are
 * plain holders of offset, size and count, shown as expandable properties.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using App.Charting;

internal sealed partial class ParameterItem : CharacteristicInfo
{
    private App.Charting.ByteOrder2 byteOrder;
    private string name;
    private string description;
    private string format;
    private string conversionName;
    private string layoutName;
    private string unitOverride;
    private string cachedUnit;
    private KeyDescriptor keyDescriptor;
    private ConversionMethod conversion;
    private MeasurementInfo measurement;
    private Characteristic2 firstCharacteristic;
    private Characteristic2 secondCharacteristic;
    private App.Charting.ByteOrder2 effectiveByteOrder;
    private double lowerLimit;
    private double upperLimit;
    private Preferences preferences;
    private LayoutRecord layoutRecord;
    private int precision;
    private double lowerExtendedLimit;
    private double upperExtendedLimit;
    private bool readOnly;
    private RightSpan rightSpan;
    private LeftSpan leftSpan;
    /// <summary>
    /// Minimum and maximum start as NaN rather than 0, a value no real limit equals.
    /// </summary>
    private double minimum = double.NaN;
    private double maximum = double.NaN;

    internal ParameterItem(int id) : base(id)
    {
    }

    internal ParameterItem()
    {
    }

    [XmlAttribute]
    [Category("Data")]
    [TypeConverter(typeof(FixedValuesConverter))]
    [Description("If not explicitly set, the value from A2LMOD_COMMON is taken.")]
    public App.Charting.ByteOrder2 ByteOrder
    {
        set
        {
            byteOrder = value;
            // Any cached effective order is discarded whenever the byte order is set.
            effectiveByteOrder = App.Charting.ByteOrder2.NotSet;
        }
    }

    [XmlIgnore]
    [Browsable(false)]
    public ConversionMethod Conversion
    {
        get { return conversion; }
    }

    [XmlAttribute]
    [Category("Data")]
    [TypeConverter(typeof(StringOnlyTypeConverter))]
    public string Unit
    {
        get
        {
            // A null cache means not yet resolved. A unit that resolves to null is stored as null,
            // so it is looked up again on every read.
            if (cachedUnit != null)
            {
                return cachedUnit;
            }
            if (!string.IsNullOrEmpty(unitOverride))
            {
                cachedUnit = unitOverride;
            }
            else
            {
                ConversionMethod method = Conversion;
                // With no override and no conversion method, the unit is null.
                cachedUnit = method != null ? method.Unit : null;
            }
            return cachedUnit;
        }
        set
        {
            unitOverride = value;
            // Clearing the cache makes the next read use the new override. If the new value is
            // null or empty, the next read falls back to the conversion unit.
            cachedUnit = null;
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed partial class LeftSpan
    {
        private int offset;
        private int size;
        private int count;

        public LeftSpan(int offset, int size, int count)
        {
            // The setters only store the values. Nothing is range-checked, so negative offsets,
            // sizes or counts are kept as given.
            Offset = offset;
            Size = size;
            Count = count;
        }

        [XmlAttribute]
        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        [XmlAttribute]
        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        [XmlAttribute]
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed partial class RightSpan
    {
        private int offset;
        private int size;
        private int count;

        public RightSpan(int offset, int size, int count)
        {
            Offset = offset;
            Size = size;
            Count = count;
        }

        [XmlAttribute]
        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        [XmlAttribute]
        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        [XmlAttribute]
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
    }
}
