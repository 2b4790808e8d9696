/// <summary>
/// Plain holder that keeps both arrays by reference without copying them.
/// </summary>
internal sealed class TableEntry
{
    internal readonly int length;

    internal readonly int[] table;

    internal readonly ModularRing context;

    internal readonly EncoderBase encoder;

    internal TableEntry(int length, int[] table, ModularRing context, EncoderBase encoder)
    {
        this.length = length;
        this.table = table;
        this.context = context;
        this.encoder = encoder;
    }

    /// <summary>
    /// The reduction polynomial of a binary field: its degree as the length and its middle
    /// exponents (one for a trinomial, three for a pentanomial) as the table.
    /// </summary>
    internal static TableEntry Create(int m, int k1, int k2, int k3)
    {
        int[] exponents = k2 == 0 ? new int[] { k1 } : new int[] { k1, k2, k3 };
        return new TableEntry(m, exponents, null, null);
    }

    internal int GetK1()
    {
        return table[0];
    }

    internal int GetK2()
    {
        return table.Length > 1 ? table[1] : 0;
    }

    internal int GetK3()
    {
        return table.Length > 2 ? table[2] : 0;
    }
}
