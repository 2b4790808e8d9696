/// <summary>
/// One entry of a user-attribute packet: its type, whether its length was written in the long
/// form, and its data.
/// </summary>
internal class TokenKey
{
	private readonly int type;

	private readonly bool longLength;

	private readonly byte[] data;

	protected internal TokenKey(int type, bool longLength, byte[] data)
	{
		this.type = type;
		this.longLength = longLength;
		this.data = data;
	}

	public int Type => type;

	public byte[] GetData()
	{
		return data;
	}
}
