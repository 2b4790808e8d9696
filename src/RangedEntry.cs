/// <summary>
/// Wraps another IConfigurable together with offset and count. Its length is
/// CertificateIdentifier.GetEncodedLength applied to count and the inner length, so it follows any
/// change in the inner element.
/// </summary>
internal sealed class RangedEntry : IConfigurable
{
    private readonly int offset;
    private readonly int count;
    private readonly IConfigurable inner;

    internal RangedEntry(int offset, int count, IConfigurable inner)
    {
        this.offset = offset;
        this.count = count;
        this.inner = inner;
    }

    /// <summary>
    /// Bytes of the whole element in DER.
    /// </summary>
    public int GetLength()
    {
        return CertificateIdentifier.GetEncodedLength(count, inner.GetLength());
    }
}
