/// <summary>
/// Reader that starts either from header information or from raw bytes wrapped in a
/// ByteStreamReader, each together with a source handle. The protected constructor leaves all
/// fields unset.
/// </summary>
internal class PayloadReader : BaseReader
{
    private readonly SourceHandle source;
    private HeaderInfo header;
    private ByteStreamReader reader;

    protected PayloadReader()
    {
    }

    public PayloadReader(HeaderInfo header, SourceHandle source)
    {
        this.header = header;
        this.source = source;
    }

    public PayloadReader(byte[] data, SourceHandle source)
    {
        reader = new ByteStreamReader(data);
        this.source = source;
    }
}
