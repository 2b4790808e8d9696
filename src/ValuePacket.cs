/*
 * Byte-packed response whose Mode decides, during conversion, how many bytes of Value are swapped.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal sealed class ValuePacket : ExtendedHeader
{
	public byte Mode;

	public uint Value;

	public ValuePacket(byte header, byte mode, uint value)
		: base(ResponseOrEvent.Response, XcpErrorCode.CmdSynch, header)
	{
		this.Mode = mode;
		this.Value = value;
	}

	public override void ConvertByteOrder()
	{
		// In mode 2 the ushort cast keeps only the low 16 bits before swapping, and mode 4 swaps
		// all 32 bits. Any other Mode leaves Value unchanged.
		switch (Mode)
		{
		case 2:
			Value = ByteOrder2.Swap((ushort)Value);
			break;
		case 4:
			Value = ByteOrder2.Swap(Value);
			break;
		}
	}
}
