/// <summary>
/// A measurement of the tune as the control unit's programs know it, for the CAN configuration's
/// send messages: its name, its unit, the CRC-32 of its name (by which the control unit finds the
/// value) and its linear conversion from raw to physical values.
/// </summary>
public sealed class CommsMeasurement
{
    public CommsMeasurement(MeasurementInfo measurement)
    {
        MeasurementName = measurement.Name;
        Unit = measurement.Unit;
        uint crc = 0xFFFFFFFFu;
        foreach (byte b in System.Text.Encoding.ASCII.GetBytes(measurement.Name ?? string.Empty))
        {
            crc = Crc32Calculator.crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
        }
        CrcHash = ~crc;
        // A measurement without a conversion method has none: the writers then use factor 1 and
        // offset 0.
        Converter = measurement.Conversion == null ? null : new Converters(measurement.Conversion);
    }

    public string MeasurementName { get; }

    public string Unit { get; }

    public uint CrcHash { get; }

    public Converters Converter { get; }

    /// <summary>
    /// The measurement's conversions; Metric is the one into the tune's own unit.
    /// </summary>
    public sealed class Converters
    {
        public Converters(ConversionMethod conversion)
        {
            Metric = new Rational(conversion.Factor, 1, conversion.Offset);
        }

        public Rational Metric { get; }
    }

    /// <summary>
    /// physical = raw * Numerator / Denominator + Conversion.
    /// </summary>
    public sealed class Rational
    {
        public Rational(double numerator, double? denominator, double? conversion)
        {
            Numerator = numerator;
            Denominator = denominator;
            Conversion = conversion;
        }

        public double Numerator { get; }

        public double? Denominator { get; }

        public double? Conversion { get; }
    }
}
