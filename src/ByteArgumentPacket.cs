/*
 * Packed upload command carrying a single byte argument after the inherited command code.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class ByteArgumentPacket(byte value) : CodePacketBase(CommandCode.Upload)
{
    public byte Value = value;
}
