/// <summary>
/// A position that wraps one chunk reader.
/// </summary>
internal sealed class ValueWrapper2 : EnumeratorBase2, IPosition
{
    private readonly ChunkReader _reader;

    internal ValueWrapper2(ChunkReader reader)
    {
        _reader = reader;
    }
}
