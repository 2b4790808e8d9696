/// <summary>
/// One entry of a revocation list: an ASN.1 SEQUENCE, kept as read.
/// </summary>
internal sealed class EntryNode : AdapterBase
{
	private readonly BaseWrapper2 sequence;

	private EntryNode(BaseWrapper2 sequence)
	{
		this.sequence = sequence;
	}

	public static EntryNode GetInstance(object obj)
	{
		if (obj == null || obj is EntryNode)
		{
			return (EntryNode)obj;
		}
		return new EntryNode(BaseWrapper2.GetInstance(obj));
	}

	public override CertificateIdentifier GetKey()
	{
		return sequence;
	}
}
