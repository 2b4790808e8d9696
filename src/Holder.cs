/// <summary>
/// Wraps a byte stream for the holder base class.
/// </summary>
internal sealed class Holder : StreamHolderBase
{
    private readonly IByteStream stream;
    public Holder(IByteStream stream) { this.stream = stream; }
}
