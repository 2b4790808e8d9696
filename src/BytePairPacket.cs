/*
 * Byte-packed packet that holds two bytes after its base header and is always built with the
 * GetPageInfo command code.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal sealed class BytePairPacket : CodePacketBase
{
	public byte Code;

	public byte Argument;

	internal BytePairPacket(byte code, byte argument) : base(CommandCode.GetPageInfo)
	{
		this.Code = code;
		this.Argument = argument;
	}
}
