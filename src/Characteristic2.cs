using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// A characteristic of the tune (a value, curve or map) with its definition: its place in control
/// unit memory, its data type and conversion, its limits and its axes.
/// </summary>
public class Characteristic2 : CharacteristicBase
{
    public string DisplayName { get; set; }

    public string Description { get; set; }

    public double Minimum { get; set; } = double.MinValue;

    public double Maximum { get; set; } = double.MaxValue;

    /// <summary>
    /// Whether the control unit takes the value while the engine runs (live tuning).
    /// </summary>
    public bool IsLiveTunable { get; set; }

    public uint Address { get; set; }

    /// <summary>
    /// An ASAP2 data type: UBYTE, SBYTE, UWORD, SWORD, ULONG, SLONG, FLOAT32_IEEE, FLOAT64_IEEE.
    /// </summary>
    public string DataType { get; set; } = "FLOAT32_IEEE";

    /// <summary>
    /// Physical value = raw value * Factor + Offset.
    /// </summary>
    public double Factor { get; set; } = 1.0;

    public double Offset { get; set; }

    public int Decimals { get; set; }

    /// <summary>
    /// The axes named by AxisNames, resolved by the tune that holds this characteristic.
    /// </summary>
    [JsonIgnore]
    public List<CharacteristicData> Axes { get; set; } = new List<CharacteristicData>();

    /// <summary>
    /// The ASAP2 kind of the node (a characteristic).
    /// </summary>
    [JsonIgnore]
    public App.Charting.Asap2Keyword Type { get; set; } = App.Charting.Asap2Keyword.CHARACTERISTIC;

    /// <summary>
    /// The texts of a verbal characteristic by value ("0": "Off", "1": "On"); none for a
    /// numeric one.
    /// </summary>
    public Dictionary<string, string> VerbalTable { get; set; }

    /// <summary>
    /// The conversion of the value: a verbal table (TAB_VERB) with its texts, or linear.
    /// </summary>
    [JsonIgnore]
    public Conversion TableInfo
    {
        get
        {
            if (VerbalTable == null || VerbalTable.Count == 0)
            {
                return new Conversion(InterpolationMode.LINEAR, null);
            }
            SortedFloatTable table = new SortedFloatTable();
            foreach (KeyValuePair<string, string> entry in VerbalTable)
            {
                table.Entries[float.Parse(entry.Key, System.Globalization.CultureInfo.InvariantCulture)] = entry.Value;
            }
            return new Conversion(InterpolationMode.TAB_VERB, table);
        }
    }

    /// <summary>
    /// How a characteristic's value reads: the conversion kind and its table.
    /// </summary>
    public sealed class Conversion
    {
        public Conversion(InterpolationMode kind, DescribedItem2 data)
        {
            Kind = kind;
            Data = data;
        }

        public InterpolationMode Kind { get; }

        internal InterpolationMode biuf => Kind;

        public InterpolationMode TabKind => Kind;

        public DescribedItem2 Data { get; }
    }

    /// <summary>
    /// Marked as changed (in the parameter browser and the comparison).
    /// </summary>
    public bool IsMarked { get; set; }

    public int GetDecimals()
    {
        return Decimals;
    }

    /// <summary>
    /// The slash-separated path of the group the characteristic is shown under in the parameter
    /// browser ("Fuel/Injection"); null puts it at the top level.
    /// </summary>
    public string GroupPath { get; set; }

    /// <summary>
    /// The lowest parameter access level (of the user preferences) that may see the
    /// characteristic.
    /// </summary>
    public int AccessLevel { get; set; }

    /// <summary>
    /// The kind of characteristic, from the number of its axes: none a value, one a curve (a
    /// value block when it has no axis names but an array value), two a map.
    /// </summary>
    [JsonIgnore]
    public bravelia.ASAP2.CHAR_TYPE CharType
    {
        get
        {
            switch (AxisNames.Length)
            {
                case 0:
                    return Value is double[] ? bravelia.ASAP2.CHAR_TYPE.VAL_BLK : bravelia.ASAP2.CHAR_TYPE.VALUE;
                case 1:
                    return bravelia.ASAP2.CHAR_TYPE.CURVE;
                default:
                    return bravelia.ASAP2.CHAR_TYPE.MAP;
            }
        }
    }

    /// <summary>
    /// The axes the characteristic's cells lie on (the breakpoints a histogram bins on).
    /// </summary>
    [JsonIgnore]
    public List<CharacteristicData> Items => Axes;
}
