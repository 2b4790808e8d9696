/*
 * Byte-packed SetDaqPtr command holding three bytes in field order. It overrides no byte-order
 * conversion, since every one of its fields is a single byte.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal sealed class ThreeBytePacket : CommandBase
{
	public byte FirstByte;

	public byte SecondByte;

	public byte ThirdByte;

	internal ThreeBytePacket(byte firstByte, byte secondByte, byte thirdByte)
		: base(XcpCommand.SetDaqPtr)
	{
		this.FirstByte = firstByte;
		this.SecondByte = secondByte;
		this.ThirdByte = thirdByte;
	}
}
