/*
 * Get-seed command whose single payload field names the requested resource.
 */
using bravelia.Comm.CCP;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class ResourceRequest(ResourceType resource) : CommandBase(XcpCommand.GetSeed)
{
    public ResourceType CcpResource = resource;
}
