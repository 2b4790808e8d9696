/// <summary>
/// A public or private key.
/// </summary>
internal abstract class KeyMaterial
{
    private readonly bool privateKey;

    protected KeyMaterial(bool privateKey)
    {
        this.privateKey = privateKey;
    }

    internal bool IsPrivate()
    {
        return privateKey;
    }
}
