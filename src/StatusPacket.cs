/*
 * Packed positive-response record holding a single status byte, with no byte-order step.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class StatusPacket : PackedRecordBase
{
    public byte StatusCode;

    public StatusPacket(byte statusCode)
        : base(CommandCode2.PositiveResponse)
    {
        StatusCode = statusCode;
    }
}
