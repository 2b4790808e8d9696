/*
 * Byte-packed SetSegmentMode command holding a SegmentMode and a segment byte. Both fields are
 * private, so they are set only through the constructor.
 */
using System.Runtime.InteropServices;
using bravelia.Comm.XCP;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal sealed class SegmentModePacket : CodePacketBase
{
	private SegmentMode Mode;

	private byte Segment;

	internal SegmentModePacket(SegmentMode mode, byte segment)
		: base(CommandCode.SetSegmentMode)
	{
		this.Mode = mode;
		this.Segment = segment;
	}
}
