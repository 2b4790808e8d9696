/// <summary>
/// Base of the ASAP2 IF_DATA records of the flash-programming protocol.
/// </summary>
internal abstract class PacketBase : CharacteristicInfo
{
	/// <summary>
	/// The record's end position in the source; -1 until the record is closed.
	/// </summary>
	internal int bjjk = -1;

	protected PacketBase()
	{
	}

	protected PacketBase(int position)
		: base(position)
	{
	}
}
