/*
 * Byte-packed packet that appends one byte value after the command code held by CodePacketBase.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal sealed class BytePacket : CodePacketBase
{
	public byte Value;

	internal BytePacket(CommandCode code, byte value)
		: base(code)
	{
		this.Value = value;
	}
}
