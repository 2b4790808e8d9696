/// <summary>
/// The value part of a ScopeReference: an ASN.1 SEQUENCE, kept as read.
/// </summary>
internal sealed class ScopeValue : AdapterBase
{
	private readonly BaseWrapper2 sequence;

	private ScopeValue(BaseWrapper2 sequence)
	{
		this.sequence = sequence;
	}

	/// <summary>
	/// The value itself when it is one already, else its SEQUENCE wrapped; null stays null.
	/// </summary>
	public static ScopeValue FromObject(object obj)
	{
		if (obj == null || obj is ScopeValue)
		{
			return (ScopeValue)obj;
		}
		return new ScopeValue(BaseWrapper2.GetInstance(obj));
	}

	public override CertificateIdentifier GetKey()
	{
		return sequence;
	}
}
