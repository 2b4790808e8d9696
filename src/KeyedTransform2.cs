/// <summary>
/// Pairs a required DataNode identifier with a required inner AdapterBase. The nested serializable
/// HandlerCache keeps a singleton and a static Adapter delegate that stays null until something
/// assigns it.
/// </summary>
internal sealed class KeyedTransform2 : AdapterBase
{
    private readonly DataNode identifier;
    private readonly AdapterBase inner;

    public KeyedTransform2(DataNode identifier, AdapterBase inner)
    {
        this.identifier = identifier ?? throw new System.ArgumentNullException(StringTable.vqk(2071187682));
        this.inner = inner ?? throw new System.ArgumentNullException(StringTable.vqk(2071187609));
    }

    [System.Serializable]
    private sealed class HandlerCache
    {
        public static readonly HandlerCache Instance = new HandlerCache();
        public static System.Func<AdapterBase, AdapterBase> Adapter;
    }
}
