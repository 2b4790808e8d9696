using System.Runtime.InteropServices;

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
