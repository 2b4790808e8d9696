/// <summary>
/// Pairs a ContextHandle with a CacheKey2; two instances are equal when both fields match under
/// object.Equals, where two nulls count as equal, and the hash is 31 times the handle hash plus the
/// key hash.
/// </summary>
internal sealed class KeyPart : ValueObjectBase
{
    private readonly ContextHandle handle;
    private readonly CacheKey2 key;

    public KeyPart(ContextHandle handle, CacheKey2 key)
    {
        this.handle = handle;
        this.key = key;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
            return true;

        KeyPart other = obj as KeyPart;
        if (other == null)
            return false;

        return object.Equals(handle, other.handle) && object.Equals(key, other.key);
    }

    public override int GetHashCode()
    {
        int hash = HashHelper.HashOf(handle);
        hash = 31 * hash + HashHelper.HashOf(key);
        return hash;
    }
}
