/// <summary>
/// The LZMA range decoder's bit-tree decoder: one bit decoder for each node of a tree that many bits
/// deep.
/// </summary>
internal struct BitTree
{
    public BitTree(int bitLevels)
    {
        this.bitLevels = bitLevels;
        this.models = new Token[1 << bitLevels];
    }

    private readonly Token[] models;

    private readonly int bitLevels;
}
