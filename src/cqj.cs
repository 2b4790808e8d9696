/// <summary>
/// One element of a CompositeHandler: an ASN.1 SEQUENCE, kept as read.
/// </summary>
internal sealed class cqj : AdapterBase
{
	private readonly BaseWrapper2 sequence;

	private cqj(BaseWrapper2 sequence)
	{
		this.sequence = sequence;
	}

	/// <summary>
	/// The element itself when it is one already, else its SEQUENCE wrapped; null stays null.
	/// </summary>
	public static cqj wbn(object obj)
	{
		if (obj == null || obj is cqj)
		{
			return (cqj)obj;
		}
		return new cqj(BaseWrapper2.GetInstance(obj));
	}

	public override CertificateIdentifier GetKey()
	{
		return sequence;
	}
}
