internal abstract class CertificateIdentifier
{
}
