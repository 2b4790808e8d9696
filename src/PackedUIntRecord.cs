/*
 * Sequential, 1-byte-packed layout: two reserved bytes, then a uint. The constructor hands
 * CommandCode2.PositiveResponse to the base, and SwapByteOrder passes the uint through
 * ByteOrder2.Swap.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class PackedUIntRecord : PackedRecordBase
{
    private byte reservedByte1;
    private byte reservedByte2;
    public uint valueUInt;

    public PackedUIntRecord(uint valueUInt) : base(CommandCode2.PositiveResponse)
    {
        this.valueUInt = valueUInt;
    }

    public override void SwapByteOrder()
    {
        valueUInt = ByteOrder2.Swap(valueUInt);
    }
}
