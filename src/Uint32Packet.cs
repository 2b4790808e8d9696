/*
 * Byte-packed GetDaqSize command with a kind byte, a private spacer byte left at its default
 * value, and a 32-bit Value that ConvertByteOrder swaps.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal sealed class Uint32Packet : CommandBase
{
	public byte Kind;

	private byte Reserved;

	public uint Value;

	internal Uint32Packet(byte kind, uint value)
		: base(XcpCommand.GetDaqSize)
	{
		this.Kind = kind;
		this.Value = value;
	}

	public override void ConvertByteOrder()
	{
		Value = ByteOrder2.Swap(Value);
	}
}
