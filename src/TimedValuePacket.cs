/*
 * Byte-packed SetMta command made of two reserved bytes, an extension byte and then a 32-bit
 * Timestamp, which SwapByteOrder reverses.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal sealed class TimedValuePacket : CodePacketBase
{
	private ushort Reserved;

	private byte Extension;

	public uint Timestamp;

	internal TimedValuePacket(byte extension, uint timestamp)
		: base(CommandCode.SetMta)
	{
		this.Reserved = 0;
		this.Extension = extension;
		this.Timestamp = timestamp;
	}

	/// <summary>
	/// Only Timestamp is swapped. Extension is a single byte, and Reserved is left as written.
	/// </summary>
	public override void SwapByteOrder()
	{
		Timestamp = ByteOrder2.Swap(Timestamp);
	}
}
