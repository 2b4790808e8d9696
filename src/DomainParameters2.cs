using System.Collections.Generic;

internal sealed partial class DomainParameters2 : KeyInfo
{
    private readonly Org.BouncyCastle.Math.BigInteger p;
    private readonly Org.BouncyCastle.Math.BigInteger q;
    private readonly Org.BouncyCastle.Math.BigInteger g;
    private readonly ByteKey validation;
    public DomainParameters2(Org.BouncyCastle.Math.BigInteger p, Org.BouncyCastle.Math.BigInteger q, Org.BouncyCastle.Math.BigInteger g, ByteKey validation)
    {
        // p, q and g are required. validation may be null.
        if (p == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071036891));
        }
        if (q == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071036886));
        }
        if (g == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071036877));
        }
        this.p = p;
        this.q = q;
        this.g = g;
        this.validation = validation;
    }
    public override bool Equals(object obj)
    {
        // Same reference is equal without comparing the parameters.
        if (obj == (object)this)
        {
            return true;
        }
        DomainParameters2 other = obj as DomainParameters2;
        if (other != null)
        {
            return IsEqual(other);
        }
        return false;
    }
    public override int GetHashCode()
    {
        // The validation value does not enter the hash. Two instances with equal p, q and g always
        // hash alike.
        return p.GetHashCode() ^ q.GetHashCode() ^ g.GetHashCode();
    }
    /// <summary>
    /// Equal when p, q and g are equal; the validation value is left out, as in GetHashCode.
    /// </summary>
    private bool IsEqual(DomainParameters2 other)
    {
        return p.Equals(other.p) && q.Equals(other.q) && g.Equals(other.g);
    }
}
