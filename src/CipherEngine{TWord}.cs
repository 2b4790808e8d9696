/// <summary>
/// The engine of a parameter set, over 32- or 64-bit words: type code, tree width and depth, the
/// parameter table, bit order and round count.
/// </summary>
internal sealed class CipherEngine<TWord> : ICipherEngine
{
    private readonly int typeCode;
    private readonly int width;
    private readonly int depth;
    private readonly int[] table;
    private readonly bool reversed;
    private readonly int rounds;

    public CipherEngine(int typeCode, int width, int depth, int[] table, bool reversed, int rounds)
    {
        this.typeCode = typeCode;
        this.width = width;
        this.depth = depth;
        this.table = table;
        this.reversed = reversed;
        this.rounds = rounds;
    }
}
