using System;

internal sealed partial class Collection : AdapterBase
{
    private readonly BaseWrapper2 items;
    /// <summary>
    /// Every element must be a BytePayload. The indexer below casts to that type without checking.
    /// </summary>
    internal Collection(BaseWrapper2 items)
    {
        if (items == null) throw new ArgumentNullException(StringTable.Get(2071173136));
        foreach (var elem in items)
        {
            if (!(elem is BytePayload)) { throw new ArgumentException(StringTable.Get(2071173135)); }
        }
        this.items = items;
    }
    public Collection(BytePayload payload)
    {
        this.items = new FilterResolver(payload);
    }
    public Collection(BytePayload[] payloads)
    {
        this.items = new FilterResolver(payloads);
    }
    public Collection(string[] names)
    {
        // The string-to-adapter factory is created on first use and cached in a static field.
        this.items = FilterResolver.FromItems(names, IndexFuncCache.Factory ??= IndexFuncCache.Instance.Create);
    }
    public BytePayload this[int index]
    {
        get
        {
            return (BytePayload)items[index];
        }
    }

    [Serializable]
    private sealed partial class IndexFuncCache
    {
        public static Func<string, AdapterBase> Factory;
        public static readonly Collection.IndexFuncCache Instance = new Collection.IndexFuncCache();

        internal AdapterBase Create(string name)
        {
            return new BytePayload(name);
        }
    }
}
