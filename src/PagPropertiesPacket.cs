/*
 * Packed positive-response record pairing a mode byte with page properties; it overrides no
 * byte-order conversion.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class PagPropertiesPacket : PackedRecordBase
{
    public byte Mode;
    public bravelia.ASAP2.XCP.PAGProperties PageProperties;

    public PagPropertiesPacket(byte mode, bravelia.ASAP2.XCP.PAGProperties pageProperties)
        : base(CommandCode2.PositiveResponse)
    {
        Mode = mode;
        PageProperties = pageProperties;
    }
}
