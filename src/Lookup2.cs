using System;

/// <summary>
/// Wraps a required data node and an optional inner adapter. The inner adapter may be null.
/// </summary>
internal sealed class Lookup2 : AdapterBase
{
    private readonly DataNode node;
    private readonly AdapterBase inner;
    public Lookup2(DataNode node, AdapterBase inner)
    {
        this.node = node ?? throw new ArgumentNullException(StringTable.Get(2071191837));
        this.inner = inner;
    }

    /// <summary>
    /// Holds a lazily assigned static converter delegate, so it is created once and then reused.
    /// </summary>
    [Serializable]
    private sealed class DelegateCache
    {
        public static Func<AdapterBase, AdapterBase> Converter;
        public static readonly Lookup2.DelegateCache Instance = new Lookup2.DelegateCache();
    }
}
