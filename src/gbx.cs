/// <summary>
/// The LZMA range coder's bit-tree encoder: one bit encoder for each node of a tree that many bits
/// deep.
/// </summary>
internal struct gbx
{
    public gbx(int bitLevels)
    {
        this.bitLevels = bitLevels;
        this.models = new efp[1 << bitLevels];
    }

    private readonly efp[] models;

    private readonly int bitLevels;
}
