/*
 * Extended-header record sent as a positive response with no error code and the given length,
 * followed by an index byte and a 32-bit timestamp that ConvertByteOrder reorders.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class TimingPacket : ExtendedHeader
{
    public byte Index;
    public uint Timestamp;

    public TimingPacket(byte length, byte index, uint timestamp)
        : base(ResponseOrEvent.PositiveResponse, XcpErrorCode.None, length)
    {
        Index = index;
        Timestamp = timestamp;
    }

    public override void ConvertByteOrder()
    {
        Timestamp = ByteOrder2.Swap(Timestamp);
    }
}
