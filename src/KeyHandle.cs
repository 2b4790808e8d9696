/// <summary>
/// Wraps one ProviderHolder2. It is built either from an existing AdapterBase through bbez, or from
/// an identifier turned into a DataNode and paired with a DefaultHandler made from a handler or
/// from names.
/// </summary>
internal sealed class KeyHandle : AdapterBase
{
    private readonly ProviderHolder2 holder;

    internal KeyHandle(AdapterBase source)
    {
        this.holder = ProviderHolder2.bbez(source);
    }

    public KeyHandle(string identifier, AdapterBase handler)
    {
        this.holder = new ProviderHolder2(new DataNode(identifier), new DefaultHandler(handler));
    }

    public KeyHandle(string identifier, NameCollection names)
    {
        this.holder = new ProviderHolder2(new DataNode(identifier), DefaultHandler.zaz(names));
    }
}
