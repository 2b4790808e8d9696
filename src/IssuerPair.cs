/*
 * Pairs two Item3 values; only the second is checked for null, so the first may be null.
 */
using System;

internal sealed class IssuerPair : AdapterBase
{
    private readonly Item3 first;
    private readonly Item3 second;

    public IssuerPair(Item3 first, Item3 second)
    {
        this.first = first;
        this.second = second ?? throw new ArgumentNullException(StringTable.Get(2071158515));
    }
}
