/// <summary>
/// Base for stream processors with a fixed size over an underlying byte stream.
/// </summary>
internal abstract class Block : IStreamProcessor
{
    private readonly int size;
    private readonly IByteStream stream;
    private byte[] input;
    private byte[] output;
    protected Block(int size, IByteStream stream)
    {
        this.size = size;
        this.stream = stream;
    }
}
