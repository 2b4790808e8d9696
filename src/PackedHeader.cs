/*
 * A byte-packed record whose base is tagged with the PackedHeader command code; its only field of
 * its own is the service type given at construction.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class PackedHeader : PackedRecordBase {
    public ServiceType Service;
    public PackedHeader(ServiceType service) 
        : base(CommandCode2.PackedHeader) {
        this.Service = service;
    }
}
