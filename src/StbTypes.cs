using System.Runtime.InteropServices;

/// <summary>
/// Pack = 1 removes padding, so the field order and the two reserved bytes set the exact wire
/// offsets of valueUInt.
/// </summary>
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

    /// <summary>
    /// Only the multi-byte value is swapped; the single reserved bytes have no byte order.
    /// </summary>
    public override void SwapByteOrder()
    {
        valueUInt = ByteOrder2.Swap(valueUInt);
    }
}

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

/// <summary>
/// With Pack = 1 the ushort fields follow kindByte directly, with no alignment gap.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class PackedMixedRecord : CodePacketBase
{
    public byte kindByte;
    public ushort firstValue;
    public ushort secondValue;

    internal PackedMixedRecord(byte kindByte, ushort firstValue, ushort secondValue) : base(CommandCode.ModifyBits)
    {
        this.kindByte = kindByte;
        this.firstValue = firstValue;
        this.secondValue = secondValue;
    }

    /// <summary>
    /// kindByte is one byte, so it is left unswapped.
    /// </summary>
    public override void SwapByteOrderAll()
    {
        firstValue = ByteOrder2.Swap(firstValue);
        secondValue = ByteOrder2.Swap(secondValue);
    }
}
