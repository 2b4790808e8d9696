/// <summary>
/// Per-stream state over a character type: offset, cursor, values array, an initialized flag, and
/// an address that starts at ulong.MaxValue.
/// </summary>
internal sealed class CharStreamState : ScoreRecord
{
    private bravelia.ASAP2.CHAR_TYPE charType;

    private int offset;

    private bool initialized;

    private Cursor2 cursor;

    private int[] values;

    private ulong address = 18446744073709551615uL;

    internal CharStreamState()
    {
    }

    internal CharStreamState(int arraySize) : base(arraySize)
    {
    }
}
