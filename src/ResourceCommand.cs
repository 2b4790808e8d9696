/*
 * Response packet with no error code and the given packet identifier, followed by a resource
 * selection field.
 */
using bravelia.Comm.CCP;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class ResourceCommand(byte packet_id, ResourceType resource)
    : ExtendedHeader(ResponseOrEvent.Response, XcpErrorCode.NoError, packet_id)
{
    public ResourceType ResourceSelection = resource;
}
