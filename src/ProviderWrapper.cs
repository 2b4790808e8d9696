internal class ProviderWrapper : AdapterBase
{
    private readonly DataNode _node;
    
    private readonly AdapterBase _inner;
    
    public ProviderWrapper(DataNode node, AdapterBase inner)
    {
        // The node is required, while inner may be null.
        this._node = node ?? throw new System.ArgumentNullException(StringTable.vqk(2071156517));
        this._inner = inner;
    }
}
