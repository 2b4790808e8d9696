/// <summary>
/// A DER context-specific tagged object.
/// </summary>
internal sealed class CertificateKeyValue : CertificateReader
{
    public CertificateKeyValue(int tagNo, AdapterBase obj)
        : base(true, ContextSpecific, tagNo, obj)
    {
    }

    public CertificateKeyValue(bool isExplicit, int tagNo, AdapterBase obj)
        : base(isExplicit, ContextSpecific, tagNo, obj)
    {
    }
}
