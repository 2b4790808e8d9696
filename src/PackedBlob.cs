/*
 * Wraps one VersionedSourceAdapter, built from a wrapper, a grammar with or without a number, a
 * key, or a code with name, label and bytes. Equality, hashing and cloning are all delegated to
 * that adapter.
 */
using System;
using System.Security.Cryptography;

internal sealed class PackedBlob : IEquatable<PackedBlob>, KeyedBase<KeyBlock2?>, ICloneable
{
    internal readonly VersionedSourceAdapter payload;

    internal PackedBlob(BaseWrapper2? source)
    {
        payload = VersionedSourceAdapter.From(source);
    }

    public PackedBlob(Grammar grammar, NumberWrapper number)
    {
        payload = new VersionedSourceAdapter(new SourceReader(grammar, number));
    }

    public PackedBlob(KeyBlock2 key)
    {
        payload = new VersionedSourceAdapter(ErrorCodeTable.Lookup(key));
    }

    public PackedBlob(Grammar grammar)
    {
        payload = new VersionedSourceAdapter(new NameResolver(new FilterFactory(grammar)));
    }

    public PackedBlob(int code, string name, string label, byte[] data)
    {
        ProviderWrapper provider = new ProviderWrapper(new DataNode(name));
        ElementBuffer element = new(code, label, provider, ArrayHelper.Copy(data));
        payload = new VersionedSourceAdapter(element);
    }

    /// <summary>
    /// Builds a new blob around the adapter's duplicate, cast to BaseWrapper2, through the internal
    /// constructor.
    /// </summary>
    public object Clone()
    {
        return new PackedBlob((BaseWrapper2)payload.Duplicate());
    }

    public bool Equals(PackedBlob? other)
    {
        // PackedBlob declares no == overload, so this compares references. A null other falls
        // through to the adapter's Equals with null.
        if (this == other)
        {
            return true;
        }

        return payload.Equals(other?.payload);
    }

    public override bool Equals(object? obj) => Equals(obj as PackedBlob);
    /// <summary>
    /// Hashing uses the same payload that Equals compares.
    /// </summary>
    public override int GetHashCode() => payload.GetHashCode();
}
