/// <summary>
/// Base of the hash-based signature keys.
/// </summary>
internal abstract class fwz : KeyMaterial
{
    protected fwz(bool privateKey)
        : base(privateKey)
    {
    }
}
