/// <summary>
/// Trust-tagged attribute holding bytes read from a packet, or one byte from an int's low eight
/// bits.
/// </summary>
internal sealed class ByteBuffer2 : AttributeBase
{
	private readonly byte[] data;

	public ByteBuffer2(PacketReader reader, bool flag)
		: base(PacketTag.Trust, flag)
	{
		data = reader.xpj();
	}

	public ByteBuffer2(int value)
		: base(PacketTag.Trust)
	{
		data = new byte[1]
		{
			(byte)value
		};
	}
}
