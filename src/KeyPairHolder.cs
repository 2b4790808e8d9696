/// <summary>
/// Holds an input source adapter together with an input stream source, stored as given.
/// </summary>
internal sealed class KeyPairHolder : AdapterBase
{
    private readonly InputSourceAdapter adapter;

    private readonly InputStreamSource source;

    public KeyPairHolder(InputSourceAdapter adapter, InputStreamSource source)
    {
        this.adapter = adapter;
        this.source = source;
    }
}
