/// <summary>
/// Carries five byte fields and a uint, with _marker starting at 255; the int constructor passes
/// the length to ProtocolElement.
/// </summary>
internal sealed class ProtocolHeader : ProtocolElement
{
	private byte _field1;
	private byte _field2;
	private byte _field3;
	private byte _field4;
	private byte _field5;
	private uint _value;
	private byte _marker = 255;

	internal ProtocolHeader()
	{
	}

	internal ProtocolHeader(int length) : base(length)
	{
	}
}
