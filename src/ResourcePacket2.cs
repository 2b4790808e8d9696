/*
 * Byte-packed positive-response record with a session state, a resource type, a private spacer
 * byte and a 16-bit sequence whose byte order ConvertByteOrder swaps.
 */
using System.Runtime.InteropServices;
using bravelia.Comm.XCP;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public sealed class ResourcePacket2 : PackedRecordBase
{
	public bravelia.Comm.XCP.SessionState State;

	public ResourceType Resource;

	/// <summary>
	/// Private and never assigned, so it keeps its default value and places Sequence one byte
	/// further into the record.
	/// </summary>
	private byte Reserved;

	public ushort Sequence;

	public ResourcePacket2(bravelia.Comm.XCP.SessionState state, ResourceType resource, ushort sequence)
		: base(CommandCode2.PositiveResponse)
	{
		this.State = state;
		this.Resource = resource;
		this.Sequence = sequence;
	}

	public override void ConvertByteOrder()
	{
		Sequence = ByteOrder2.Swap(Sequence);
	}

	/// <summary>
	/// True when bit 0 or bit 2 of State is set; for example 0x05 and 0x04 give true, and 0x02
	/// gives false.
	/// </summary>
	public bool IsAvailable()
	{
		return ((byte)State & 0x01) != 0 || ((byte)State & 0x04) != 0;
	}

	public override string ToString()
	{
		// State and Resource are passed as strings, and the X2 format has no effect on strings, so
		// they print as their ToString text. Only Sequence prints as four hex digits.
		return string.Format("{0}({1:X2}, {2:X2}, {3:X4})", GetType().Name, State.ToString(), Resource.ToString(), Sequence);
	}
}
