/// <summary>
/// The signature creation time subpacket: seconds since 1970 as four bytes, big-endian.
/// </summary>
internal sealed class CreationTimeSubpacket : EntryKey
{
	private readonly byte[] data;

	public CreationTimeSubpacket(bool critical, bool isLongLength, byte[] data)
		: base(KeyKind.CreationTime, critical, isLongLength, data)
	{
		this.data = data;
	}

	public long Seconds => ((long)data[0] << 24) | ((long)data[1] << 16) | ((long)data[2] << 8) | data[3];
}
