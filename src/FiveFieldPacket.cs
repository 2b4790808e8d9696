/*
 * Packed response record of five single-byte fields, laid out in declaration order after the
 * inherited response code. It needs no byte-order handling because every field is one byte.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class FiveFieldPacket(
    byte first,
    byte second,
    byte third,
    byte fourth,
    byte fifth) : PackedRecordBase(CommandCode2.Response)
{
    public byte First = first;
    public byte Second = second;
    public byte Third = third;
    public byte Fourth = fourth;
    public byte Fifth = fifth;
}
