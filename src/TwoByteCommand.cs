/*
 * Response packet with no error and the given packet identifier, followed by a code byte and an
 * argument byte in that order.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class TwoByteCommand(byte packet_id, byte code, byte argument)
    : ExtendedHeader(ResponseOrEvent.Response, XcpErrorCode.NoError, packet_id)
{
    public byte Code = code;
    public byte Argument = argument;
}
