/// <summary>
/// Base of the ASN.1 string types.
/// </summary>
internal abstract class Binary : CertificateIdentifier
{
}
