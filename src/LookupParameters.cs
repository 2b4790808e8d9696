/// <summary>
/// The numeric parameters of one parameter set, with its lookup table.
/// </summary>
internal class LookupParameters
{
    private readonly int[] values;
    private readonly int[] table;

    public LookupParameters(int value1, int value2, int value3, int value4, int value5, int value6, int value7, int value8, int value9, int value10, int[] table)
    {
        values = new[] { value1, value2, value3, value4, value5, value6, value7, value8, value9, value10 };
        this.table = table;
    }
}
