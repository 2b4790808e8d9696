/*
 * Packed GetDaqListMode record carrying one 16-bit value behind a reserved byte; the value is set
 * in the constructor and reordered in ConvertByteOrder.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class ShortPacket : CodePacketBase
{
    private byte reserved;
    private ushort value;

    internal ShortPacket(ushort value)
        : base(CommandCode.GetDaqListMode)
    {
        this.value = value;
    }

    public override void ConvertByteOrder()
    {
        value = ByteOrder2.Swap(value);
    }
}
