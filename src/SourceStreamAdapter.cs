/// <summary>
/// Holds one BaseWrapper2. The public constructor casts the source to AdapterBase and wraps it in a
/// FilterResolver; the private constructor stores a given wrapper directly.
/// </summary>
internal sealed class SourceStreamAdapter : AdapterBase
{
    private readonly BaseWrapper2 stream;

    private SourceStreamAdapter(BaseWrapper2 stream)
    {
        this.stream = stream;
    }

    public SourceStreamAdapter(SourceStream source)
    {
        stream = new FilterResolver((AdapterBase)source);
    }
}
