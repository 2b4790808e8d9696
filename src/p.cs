using System.Runtime.InteropServices;

/// <summary>
/// The response to the CCP version command: main version and release follow the header fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class p(byte packet_id, byte main, byte release)
    : ExtendedHeader(ResponseOrEvent.Response, XcpErrorCode.NoError, packet_id)
{
    public byte P = main;

    public byte c = release;
}
