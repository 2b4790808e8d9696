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
    /// Marked as changed (in the parameter browser and the comparison).
    /// </summary>
    public bool IsMarked { get; set; }

    public int GetDecimals()
    {
        return Decimals;
    }
}
