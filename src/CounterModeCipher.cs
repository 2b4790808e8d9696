internal sealed class CounterModeCipher : CounterStreamBase
{
    private long firstCounter;
    private long secondCounter;
    private IByteStream engine;
    private byte[] firstBuffer;
    private byte[] secondBuffer;

    /// <summary>
    /// Both buffers are sized to the engine block size and both counters start at 1.
    /// </summary>
    public CounterModeCipher(IByteStream engine)
    {
        this.engine = engine;
        secondBuffer = new byte[engine.GetSize()];
        secondCounter = 1L;
        firstBuffer = new byte[engine.GetSize()];
        firstCounter = 1L;
    }
}
