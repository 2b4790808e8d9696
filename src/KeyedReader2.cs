/// <summary>
/// Binds a CipherSuite to a key, passing 256 to the base.
/// </summary>
internal sealed class KeyedReader2 : KeyBase
{
	private readonly CipherSuite suite;

	public KeyedReader2(KeyBuffer key, CipherSuite suite)
		: base(key, 256)
	{
		this.suite = suite;
	}
}
