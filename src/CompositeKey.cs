/// <summary>
/// Value object that is equal to another CompositeKey when the version, the array of key parts
/// (compared element-wise by ArrayHelper) and the context all match. The hash mixes the same three
/// values.
/// </summary>
internal sealed class CompositeKey : ValueObjectBase
{
    private readonly int version;
    private readonly KeyPart[] parts;
    private readonly ContextHandle context;

    public CompositeKey(int version, KeyPart[] parts, ContextHandle context)
    {
        this.version = version;
        this.parts = parts;
        this.context = context;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
            return true;

        CompositeKey other = obj as CompositeKey;
        // A null or non-CompositeKey argument, or a different version, ends the check before the
        // parts are compared.
        if (other == null || version != other.version)
            return false;

        if (!ArrayHelper.AreEqual(parts, other.parts))
            return false;

        return Equals(context, other.context);
    }

    public override int GetHashCode()
    {
        int hash = version;
        // Each field is folded in with the multiplier 31. For example, version 2 gives 62 plus the
        // parts hash, and that sum is then multiplied by 31 before the context hash is added.
        hash = 31 * hash + ArrayHelper.HashOf(parts);
        hash = 31 * hash + HashHelper.HashOf(context);
        return hash;
    }
}
