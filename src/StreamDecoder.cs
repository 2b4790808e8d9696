/// <summary>
/// Decoder that works through a digest.
/// </summary>
internal class StreamDecoder
{
    private readonly IByteStream digest;

    public StreamDecoder(IByteStream digest)
    {
        this.digest = digest;
    }
}
