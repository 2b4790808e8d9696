/*
 * Wraps a KeyId so it can serve as an equatable key. The KeyId is given directly, built from a
 * Grammar, or derived from key material by encoding the material's key data and passing it to
 * HashHelper.Compute. Equality and hash code both defer to the wrapped KeyId.
 */
using System;

internal sealed class IdentityKey : IEquatable<IdentityKey>
{
    private readonly KeyId value;

    public IdentityKey(KeyId value)
    {
        this.value = value ?? throw new ArgumentNullException(StringTable.Get(2071055258));
    }

    public IdentityKey(Grammar grammar)
    {
        value = new KeyId(grammar);
    }

    public IdentityKey(KeyMaterial material)
    {
        try
        {
            byte[] encoded = ReservedOidTable.CreateInfo(material).GetKeyData().GetEncoded();
            byte[] hash = HashHelper.Compute(StringTable.Get(2071106193), encoded);
            value = new KeyId(new DefaultProvider(hash));
        }
        catch (Exception e)
        {
            // Any failure in encoding or hashing surfaces as one IdentityException carrying the
            // cause.
            throw new IdentityException(StringTable.Get(2071055790), e);
        }
    }

    public bool Equals(IdentityKey other)
    {
        if ((object)this == (object)other)
            return true;
        // A null other passes null to the KeyId's Equals.
        return value.Equals(other?.value);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as IdentityKey);
    }

    public override int GetHashCode()
    {
        return value.GetHashCode();
    }
}
