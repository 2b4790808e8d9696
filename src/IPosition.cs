/// <summary>
/// Anything that can give its ASN.1 object.
/// </summary>
internal interface IPosition
{
    CertificateIdentifier GetKey();
}
