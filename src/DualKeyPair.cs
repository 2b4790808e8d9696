/*
 * Pairs two optional KeyBlock2 values and compares pairs by value. Either side may be null, and
 * Equals and GetHashCode both handle a missing side.
 */
using System;

internal sealed class DualKeyPair
{
    private readonly KeyBlock2 first;
    private readonly KeyBlock2 second;

    public DualKeyPair(KeyBlock2 first, KeyBlock2 second)
    {
        // At least one side must be present; passing two nulls throws ArgumentException.
        if (first == null && second == null)
            throw new ArgumentException(StringTable.Get(2071155211));

        this.first = first;
        this.second = second;
    }

    /// <summary>
    /// This constructor skips that check. If the source returns no files, both sides end up null.
    /// </summary>
    public DualKeyPair(KeyPairSource source)
    {
        CertificateFile firstFile = source.GetFirst();
        CertificateFile secondFile = source.GetSecond();
        first = firstFile == null ? null : new KeyBlock2(firstFile);
        second = secondFile == null ? null : new KeyBlock2(secondFile);
    }

    public override bool Equals(object obj)
    {
        if (obj == (object)this)
            return true;

        DualKeyPair other = obj as DualKeyPair;
        if (other == null)
            return false;

        return Equals(first, other.first) && Equals(second, other.second);
    }

    public override int GetHashCode()
    {
        // The hash starts from -1. With only second present, it becomes -17 XOR second's hash;
        // with only first present, it is -1 XOR first's hash.
        int hash = -1;
        if (first != null)
            hash ^= first.GetHashCode();

        if (second != null)
        {
            hash *= 17;
            hash ^= second.GetHashCode();
        }

        return hash;
    }
}
