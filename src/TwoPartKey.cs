/*
 * Holds a flag and two large numbers; both numbers must be non-null, or construction throws
 * ArgumentNullException.
 */
using System;

internal sealed class TwoPartKey
{
    private readonly bool flag;
    private readonly LargeNumber first;
    private readonly LargeNumber second;

    public TwoPartKey(bool flag, LargeNumber first, LargeNumber second)
    {
        if (first == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071179233));
        }
        if (second == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071179155));
        }

        this.flag = flag;
        this.first = first;
        this.second = second;
    }
}
