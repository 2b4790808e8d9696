/*
 * Equality wrapper over ParameterSet2: instances are equal when nfs, nfr and nfq all accept the
 * other, and the hash XORs bkcu with the hashes of bkck and bkci.
 */
using System;

internal sealed class ComparableKey : ParameterSet2, IEquatable<ComparableKey>
{
    public bool Equals(ComparableKey other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        return nfs(other) && nfr(other) && nfq(other);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as ComparableKey);
    }

    public override int GetHashCode()
    {
        int hash = bkcu();
        hash ^= HashHelper.kti(bkck());
        return hash ^ HashHelper.kti(bkci());
    }
}
