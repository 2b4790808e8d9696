/*
 * Packed record that pairs a caller-chosen command code with one channel byte and has no
 * byte-order step.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class ChannelPacket : CodePacketBase
{
    public byte Channel;

    internal ChannelPacket(CommandCode code, byte channel)
        : base(code)
    {
        Channel = channel;
    }
}
