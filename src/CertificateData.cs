/// <summary>
/// The certificate a handshake presents, and the kinds of certificate it can be.
/// </summary>
internal abstract class CertificateData
{
    internal enum Kind : short
    {
        X509 = 0,
        OpenPgp = 1,
        RawPublicKey = 2,
    }
}
