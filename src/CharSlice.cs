using System.Collections.Generic;

internal sealed class CharSlice : IIndexedStore
{
    private readonly int offset;
    private char[] chars;
    public CharSlice(char[] chars, int offset)
    {
        this.offset = offset;
        this.chars = chars;
    }
    public int this[int index]
    {
        get
        {
            // Indexes are relative to offset. For example, offset 3 and index 2 address chars[5].
            // An out-of-range result throws IndexOutOfRangeException.
            return chars[index + offset];
        }
        set
        {
            // Only the low 16 bits are kept. For example, 65601 is stored as 65.
            chars[index + offset] = (char)value;
        }
    }
}
