/*
 * Non-sealed event record carrying a service type; AddressCommand derives from it.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServiceRequest(ServiceType command) : PackedRecordBase(CommandCode2.Event)
{
    public ServiceType Command = command;
}
