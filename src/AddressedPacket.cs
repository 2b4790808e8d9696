/*
 * Packed record tagged with the TimeCorrelationProperties code that carries source and target
 * addresses and a 16-bit length; ConvertByteOrder passes only Length through ByteOrder2.Swap.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class AddressedPacket : CodePacketBase
{
    public SourceAddress Source;
    public TargetAddress Target;
    /// <summary>
    /// Never assigned, but with Pack = 1 it still takes one byte ahead of Length.
    /// </summary>
    private byte reserved;
    public ushort Length;

    public AddressedPacket(SourceAddress source, TargetAddress target, ushort length)
        : base(CommandCode.TimeCorrelationProperties)
    {
        Source = source;
        Target = target;
        Length = length;
    }

    public override void ConvertByteOrder()
    {
        Length = ByteOrder2.Swap(Length);
    }
}
