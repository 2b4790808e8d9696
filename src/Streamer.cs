/// <summary>
/// Block transform driven by a stream engine, with parameters and key buffer set later.
/// </summary>
internal sealed class Streamer : BlockCipherTransform
{
    private readonly StreamEngine engine;
    private StreamParameters parameters;
    private KeyBuffer keyBuffer;
    public Streamer(StreamEngine engine)
    {
        this.engine = engine;
    }
}
