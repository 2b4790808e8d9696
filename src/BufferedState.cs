/// <summary>
/// Holds a source context and two 32-byte buffers for loading keys.
/// </summary>
internal sealed class BufferedState : IKeyLoader
{
    protected readonly Context Source;
    protected readonly byte[] FirstBuffer = new byte[32];
    protected readonly byte[] SecondBuffer = new byte[32];

    public BufferedState(Context source)
    {
        Source = source;
    }
}
