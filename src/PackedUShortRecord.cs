using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class PackedUShortRecord : CommandBase
{
    public ushort valueUShort;

    internal PackedUShortRecord(XcpCommand command, ushort valueUShort) : base(command)
    {
        this.valueUShort = valueUShort;
    }

    public override void SwapByteOrder()
    {
        valueUShort = ByteOrder2.Swap(valueUShort);
    }
}
