/// <summary>
/// Key material base storing a cipher suite fixed at construction and returned by GetSuite.
/// </summary>
internal abstract class PolicyBase : KeyMaterial
{
	private readonly CipherSuite cipherSuite;

	internal PolicyBase(bool flag, CipherSuite cipherSuite)
		: base(flag)
	{
		this.cipherSuite = cipherSuite;
	}

	internal CipherSuite GetSuite()
	{
		return cipherSuite;
	}
}
