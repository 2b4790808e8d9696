/// <summary>
/// A stream adapter for StreamRecord items that reads through a StreamDecoder built over the given
/// byte stream.
/// </summary>
internal sealed class EfxAdapter : StreamAdapterBase<StreamRecord> {
    private readonly StreamDecoder decoder;
    public EfxAdapter(IByteStream stream) {
        this.decoder = new StreamDecoder(stream);
    }
}
