/*
 * Packed record tagged ShortUpload holding channel, priority and a 32-bit timestamp;
 * ConvertByteOrder passes only Timestamp through ByteOrder2.Swap, because the other fields are
 * single bytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class CountPacket : CodePacketBase
{
    public byte Channel;
    private byte reserved;
    public byte Priority;
    public uint Timestamp;

    public CountPacket(byte channel, byte priority, uint timestamp)
        : base(CommandCode.ShortUpload)
    {
        Channel = channel;
        Priority = priority;
        Timestamp = timestamp;
    }

    public override void ConvertByteOrder()
    {
        Timestamp = ByteOrder2.Swap(Timestamp);
    }
}
