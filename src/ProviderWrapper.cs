/// <summary>
/// Pairs a required DataNode identifier with optional inner parameters. GetInstance turns a
/// wrapper, a sequence or a position whose key is a sequence into an instance.
/// </summary>
internal class ProviderWrapper : AdapterBase
{
    private readonly DataNode _node;
    
    private readonly AdapterBase _inner;
    
    /// <summary>
    /// An identifier with its parameters absent.
    /// </summary>
    public ProviderWrapper(DataNode node)
        : this(node, null)
    {
    }

    public ProviderWrapper(DataNode node, AdapterBase inner)
    {
        // Only the node is required; a null inner value means the parameters are absent.
        this._node = node ?? throw new System.ArgumentNullException(StringTable.vqk(2071156517));
        this._inner = inner;
    }

    /// <summary>
    /// The algorithm identifier.
    /// </summary>
    public DataNode __nf713d530b0511590e4847cfa()
    {
        return _node;
    }

    /// <summary>
    /// Returns the same node as the accessor above.
    /// </summary>
    public DataNode GetIdentifier()
    {
        return _node;
    }

    /// <summary>
    /// The algorithm parameters, null when absent.
    /// </summary>
    public AdapterBase __ne1148d256ef5d4e6074143ec()
    {
        return _inner;
    }

    public static ProviderWrapper GetInstance(object obj)
    {
        // Null input gives null rather than an exception, and an existing wrapper is returned as
        // it is.
        switch (obj)
        {
            case null:
                return null;
            case ProviderWrapper wrapper:
                return wrapper;
            case BaseWrapper2 sequence:
                // Element 0 becomes the identifier, and element 1, when present, becomes the inner
                // value. For example, a one-element sequence yields null parameters, and elements
                // after index 1 are ignored.
                return new ProviderWrapper(DataNode.GetInstance(sequence[0]), sequence.Count > 1 ? sequence[1] : null);
            // A position whose key is a sequence is unwrapped and passed back through GetInstance.
            // A position with any other key falls through to the exception.
            case IPosition position when position.GetKey() is BaseWrapper2 keySequence:
                return GetInstance(keySequence);
        }
        throw new System.ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }
}
