/// <summary>
/// What the table views, the channel list and the gauges read of a measurement or of a tune's
/// axis through one shape: how its value reads (biqo), the physical range it can hold, and the
/// breakpoints of its own axes. It is taken from either by an explicit cast.
/// </summary>
public sealed class MeasurementDetail
{
    private MeasurementDetail(Characteristic2.Conversion conversion, double minimum, double maximum, double[] xAxis, double[] yAxis)
    {
        biqo = conversion;
        Minimum = minimum;
        Maximum = maximum;
        XAxis = xAxis;
        YAxis = yAxis;
    }

    /// <summary>How the value reads: linear, or a verbal table (TAB_VERB) that shows text.</summary>
    internal Characteristic2.Conversion biqo { get; }

    /// <summary>The lowest physical value.</summary>
    public double Minimum { get; }

    /// <summary>The highest physical value.</summary>
    public double Maximum { get; }

    /// <summary>The breakpoints along the points, or null when it has no axis of its own.</summary>
    public double[] XAxis { get; }

    /// <summary>The breakpoints along the rows, or null when it has no second axis.</summary>
    public double[] YAxis { get; }

    /// <summary>A measurement: a scalar with no axes and no limits of its own.</summary>
    public static explicit operator MeasurementDetail(MeasurementInfo measurement)
    {
        return new MeasurementDetail(measurement.biqo, double.MinValue, double.MaxValue, null, null);
    }

    /// <summary>
    /// An axis: its breakpoints are plain numbers and are themselves the values (no axes of their
    /// own); its range is what its data type holds, scaled by its factor and offset, as the tune
    /// write clamps the breakpoints to it.
    /// </summary>
    public static explicit operator MeasurementDetail(CharacteristicData axis)
    {
        double rawMinimum;
        double rawMaximum;
        switch (axis.DataType)
        {
            case "UBYTE":
                rawMinimum = byte.MinValue;
                rawMaximum = byte.MaxValue;
                break;
            case "SBYTE":
                rawMinimum = sbyte.MinValue;
                rawMaximum = sbyte.MaxValue;
                break;
            case "UWORD":
                rawMinimum = ushort.MinValue;
                rawMaximum = ushort.MaxValue;
                break;
            case "SWORD":
                rawMinimum = short.MinValue;
                rawMaximum = short.MaxValue;
                break;
            case "ULONG":
                rawMinimum = uint.MinValue;
                rawMaximum = uint.MaxValue;
                break;
            case "SLONG":
                rawMinimum = int.MinValue;
                rawMaximum = int.MaxValue;
                break;
            case "FLOAT32_IEEE":
                rawMinimum = float.MinValue;
                rawMaximum = float.MaxValue;
                break;
            default:
                rawMinimum = double.MinValue;
                rawMaximum = double.MaxValue;
                break;
        }
        double minimum = rawMinimum * axis.Factor + axis.Offset;
        double maximum = rawMaximum * axis.Factor + axis.Offset;
        // A negative factor turns the raw range around.
        if (minimum > maximum)
        {
            (minimum, maximum) = (maximum, minimum);
        }
        return new MeasurementDetail(new Characteristic2.Conversion(InterpolationMode.LINEAR, null), minimum, maximum, null, null);
    }
}
