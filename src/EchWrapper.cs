/// <summary>
/// An outcome that carries a private key block.
/// </summary>
internal sealed class EchWrapper : Outcome
{
    private readonly PrivateKeyBlock _key;

    internal EchWrapper(PrivateKeyBlock key)
    {
        _key = key;
    }
}
