/// <summary>
/// The issuer key id subpacket: eight bytes, big-endian.
/// </summary>
internal sealed class IssuerKeySubpacket : EntryKey
{
	private readonly byte[] data;

	public IssuerKeySubpacket(bool critical, bool isLongLength, byte[] data)
		: base(KeyKind.IssuerKeyId, critical, isLongLength, data)
	{
		this.data = data;
	}

	public ulong KeyId
	{
		get
		{
			ulong id = 0;
			for (int i = 0; i < 8; i++)
			{
				id = (id << 8) | data[i];
			}
			return id;
		}
	}
}
