/// <summary>
/// The definition of an axis of the tune (a row of breakpoints shared by characteristics): its
/// place in control unit memory, its data type and conversion, and the measurement it follows.
/// Its values live in the tune.
/// </summary>
public class CharacteristicData
{
    public string Name { get; set; }

    public string DisplayName { get; set; }

    public string Unit { get; set; }

    /// <summary>
    /// The number of breakpoints.
    /// </summary>
    public int PointCount { get; set; }

    /// <summary>
    /// The measurement whose value selects the breakpoint; "0" when none.
    /// </summary>
    public string MeasurementName { get; set; } = "0";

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

    public int GetDecimals()
    {
        return Decimals;
    }
}
