/// <summary>
/// Asymmetric block cipher: configured once for a direction and a key.
/// </summary>
internal abstract class BlockCipherTransform
{
    public abstract void Init(bool forEncryption, KeyInfo parameters);
}
