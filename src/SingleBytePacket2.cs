/*
 * Byte-packed positive-response record that carries one code byte after its base header.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public sealed class SingleBytePacket2 : PackedRecordBase
{
	public byte Code;

	public SingleBytePacket2(byte code)
		: base(CommandCode2.PositiveResponse)
	{
		this.Code = code;
	}
}
