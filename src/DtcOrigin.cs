/// <summary>
/// Where a trouble code comes from, which picks the table its description is read from.
/// </summary>
public enum DtcOrigin
{
    /// <summary>
    /// Codes of the ECU itself (the default).
    /// </summary>
    blbb = 0,

    /// <summary>
    /// Codes read from CAN-only modules.
    /// </summary>
    CANOnly = 1
}
