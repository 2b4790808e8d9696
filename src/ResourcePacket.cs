/*
 * Packed Resource command record holding resource kind, flags, mode, a one-byte length and a
 * 16-bit sequence number.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class ResourcePacket : CommandBase
{
    public ResourceKindFlags ResourceKind;
    public byte Flags;
    public byte Mode;
    public byte Length;
    public ushort Sequence;

    internal ResourcePacket(ResourceKindFlags resourceKind, byte flags, byte mode, byte length, ushort sequence)
        : base(XcpCommand.Resource)
    {
        ResourceKind = resourceKind;
        Flags = flags;
        Mode = mode;
        Length = length;
        Sequence = sequence;
    }

    public override void ConvertByteOrder()
    {
        // Flags, Mode and Length are single bytes, so only Sequence goes through ByteOrder2.Swap.
        Sequence = ByteOrder2.Swap(Sequence);
    }
}
