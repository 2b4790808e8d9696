/*
 * Set-request command holding a mode and a 16-bit length. Only the length is swapped when byte
 * order is reversed.
 */
using bravelia.Comm.XCP;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class SetModeRequest(SetRequestMode mode, ushort length) : CodePacketBase(CommandCode.SetRequest)
{
    public SetRequestMode Mode = mode;
    public ushort Length = length;

    public override void ReverseByteOrder() => this.Length = ByteOrder2.Swap(this.Length);
}
