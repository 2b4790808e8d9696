/// <summary>
/// Keeps two ints, a byte array and a marker byte. GetLength passes second and the array's length
/// to CertificateIdentifier.GetEncodedLength, so a null array throws at that call.
/// </summary>
internal sealed class EncodedRecord : IConfigurable
{
    private readonly int first;
    private readonly int second;
    private readonly byte[] data;
    private readonly byte marker;

    internal EncodedRecord(int first, int second, byte[] data, byte marker)
    {
        this.first = first;
        this.second = second;
        this.data = data;
        this.marker = marker;
    }

    /// <summary>
    /// Bytes of the whole element in DER.
    /// </summary>
    public int GetLength()
    {
        return CertificateIdentifier.GetEncodedLength(second, data.Length);
    }
}
