/// <summary>
/// Wraps two byte arrays as data sources through DefaultProvider.FromBytes.
/// </summary>
internal sealed class KeyPairHolder2 : AdapterBase
{
    private readonly DataSource2 _first;
    private readonly DataSource2 _second;

    public KeyPairHolder2(byte[] first, byte[] second)
    {
        _first = DefaultProvider.FromBytes(first);
        _second = DefaultProvider.FromBytes(second);
    }
}
