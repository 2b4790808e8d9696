/// <summary>
/// Names a signer's key: either by issuer and serial number, or by a key identifier carried as a
/// tagged object.
/// </summary>
internal class KeyIdentifierExtension : AdapterBase
{
	private readonly AdapterBase identifier;

	public KeyIdentifierExtension(AdapterBase identifier)
	{
		this.identifier = identifier;
	}

	public AdapterBase Identifier => identifier;

	public bool IsTagged()
	{
		return identifier is CertificateReader;
	}

	/// <summary>
	/// A key identifier (the tagged form) calls for the extended structure version.
	/// </summary>
	public bool IsExtended()
	{
		return IsTagged();
	}

	public override CertificateIdentifier GetKey()
	{
		return identifier.GetKey();
	}
}
