/// <summary>
/// Marks an ASN.1 CHOICE type: its encoding is that of the chosen alternative, never wrapped.
/// </summary>
internal interface ICertificateStore : Org.BouncyCastle.Asn1.IAsn1Choice
{
}
