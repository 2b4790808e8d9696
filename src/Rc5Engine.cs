sealed class Rc5Engine : TableCipherBase
{
    public int GetBlockSize() => 8;
    private static readonly int MagicP = -1209970333;

    private static readonly int MagicQ = -1640531527;

    private int rounds;

    private int[] expandedKey;

    private bool forEncryption;

    public Rc5Engine()
    {
        // The round count defaults to 12.
        rounds = 12;
    }
}
