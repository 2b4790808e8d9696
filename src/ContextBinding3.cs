/// <summary>
/// Holds a resolver, a source reader and an element buffer, all set once in the constructor and
/// never reassigned.
/// </summary>
internal sealed class ContextBinding3 : AdapterBase
{
    private readonly NameResolver _resolver;
    private readonly SourceReader _reader;
    private readonly ElementBuffer _buffer;

    public ContextBinding3(NameResolver resolver, SourceReader reader, ElementBuffer buffer)
    {
        _resolver = resolver;
        _reader = reader;
        _buffer = buffer;
    }
}
