/// <summary>
/// Holds a byte array as a certificate identifier, through a data source from DefaultProvider.
/// </summary>
internal sealed class ByteArrayEncoding : CertificateIdentifier
{
    private readonly DataSource2 source;

    public ByteArrayEncoding(byte[] data)
    {
        source = DefaultProvider.Create(data);
    }
}
