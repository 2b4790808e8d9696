/// <summary>
/// Base of the ASAP2 IF_DATA nodes that describe a protocol (CCP, XCP, KWP records).
/// </summary>
public abstract class ProtocolElement : CharacteristicInfo
{
	protected ProtocolElement()
	{
	}

	protected ProtocolElement(int position)
		: base(position)
	{
	}
}
