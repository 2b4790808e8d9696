/// <summary>
/// Cipher engine for a given key size in bits.
/// </summary>
internal class BlockEngine2
{
    private readonly int keySizeInBits;

    public BlockEngine2(int keySizeInBits)
    {
        this.keySizeInBits = keySizeInBits;
    }
}
