/// <summary>
/// The bus parameters of a CAN connection (bit rate and identifiers), as the CAN adapter takes
/// them.
/// </summary>
public sealed class ParameterSnapshot
{
    public int Bitrate;
    public uint MasterId;
    public uint SlaveId;
}
