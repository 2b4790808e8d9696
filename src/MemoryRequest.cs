/*
 * Packed set-MTA command that holds extension and count bytes and then a 32-bit address. The
 * address is the only field swapped when byte order is reversed.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class MemoryRequest(byte extension, byte count, uint address) : CommandBase(XcpCommand.SetMta)
{
    public byte Extension = extension;
    public byte Count = count;
    public uint Address = address;

    public override void ReverseByteOrder() => this.Address = ByteOrder2.Swap(this.Address);
}
