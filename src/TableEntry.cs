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
}
