/*
 * Byte-packed record of three single bytes followed by a 32-bit Value; ConvertByteOrder swaps only
 * Value.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public sealed class UIntValuePacket : PackedRecordBase
{
	public byte Kind;

	public byte Channel;

	public byte Flags;

	public uint Value;

	public override void ConvertByteOrder()
	{
		Value = ByteOrder2.Swap(Value);
	}
}
