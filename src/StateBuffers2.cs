/// <summary>
/// Feedback mode over a block cipher that works in blocks of a given number of bits.
/// </summary>
internal class StateBuffers2
{
    private readonly TableCipherBase cipher;
    private readonly int blockSize;

    public StateBuffers2(TableCipherBase cipher, int bitBlockSize)
    {
        this.cipher = cipher;
        blockSize = bitBlockSize / 8;
    }

    /// <summary>Size of the mode's block in bytes.</summary>
    public int GetBlockSize() => blockSize;
}
