/// <summary>
/// Base of the asymmetric key parameters: a key is either private or public, and two keys are
/// equal only when they agree on that.
/// </summary>
internal abstract class KeyMaterial : KeyInfo
{
    private readonly bool privateKey;

    protected KeyMaterial(bool privateKey)
    {
        this.privateKey = privateKey;
    }

    /// <summary>True for a private key.</summary>
    public bool IsPrivate() => privateKey;

    /// <summary>True for a private key; the signing and encoding code asks under this name.</summary>
    public bool afog() => privateKey;

    /// <summary>True for a private key, which signing needs.</summary>
    public bool IsValid() => privateKey;

    /// <summary>True for a private key, which the private-key encoder needs.</summary>
    public bool IsUsable() => privateKey;

    public override bool Equals(object obj)
    {
        return obj is KeyMaterial other && EqualsCore(other);
    }

    protected bool EqualsCore(KeyMaterial other)
    {
        return privateKey == other.privateKey;
    }

    public override int GetHashCode()
    {
        return privateKey.GetHashCode();
    }
}
