/// <summary>
/// Which controller reported a diagnostic trouble code, which picks the table its description is
/// looked up in: the engine controller with its standard codes, or a CAN-only controller.
/// </summary>
public enum DtcOrigin
{
    Standard = 0,
    CANOnly = 1,
}
