/// <summary>
/// Base of the message authentication codes: each reports the size of the code it produces.
/// </summary>
internal abstract class BlockTransformBase
{
    /// <summary>Size of the authentication code in bytes.</summary>
    public abstract int GetBlockSize();
}
