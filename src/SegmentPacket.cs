/*
 * Byte-packed GetSegmentInfo command that lays out a SegmentInfo, a channel, a length and flags.
 * Its constructor is private, so instances can be created only by code inside this class.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal sealed class SegmentPacket : CodePacketBase
{
	public SegmentInfo Info;

	public byte Channel;

	public byte Length;

	public byte Flags;

	private SegmentPacket(SegmentInfo info, byte channel, byte length, byte flags)
		: base(CommandCode.GetSegmentInfo)
	{
		this.Info = info;
		this.Channel = channel;
		this.Length = length;
		this.Flags = flags;
	}
}
