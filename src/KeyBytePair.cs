/// <summary>
/// Holds key and value arrays by reference, without copying or null checks.
/// </summary>
internal sealed class KeyBytePair : Observer
{
	private readonly byte[] value;

	private readonly byte[] key;

	public KeyBytePair(byte[] key, byte[] value)
	{
		this.key = key;
		this.value = value;
	}
}
