/*
 * Byte-packed positive-response record that lays out event properties, index, mode, offset, an
 * EventInfo2 value and a priority after its base header.
 */
using System.Runtime.InteropServices;
using bravelia.Comm.XCP;

/// <summary>
/// Pack=1 removes all padding, so the order of the fields below is the exact byte order of the
/// record.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public sealed class DaqEventPacket : PackedRecordBase
{
	public DAQEventProperties Properties;

	public byte Index;

	public byte Mode;

	public byte Offset;

	public EventInfo2 Session;

	public byte Priority;

	public DaqEventPacket(DAQEventProperties properties, byte index, byte mode, byte offset, EventInfo2 session, byte priority)
		: base(CommandCode2.PositiveResponse)
	{
		this.Properties = properties;
		this.Index = index;
		this.Mode = mode;
		this.Offset = offset;
		this.Session = session;
		this.Priority = priority;
	}
}
