/*
 * Holds three data nodes. The first two must not be null and throw ArgumentNullException
 * otherwise, while the third may be null.
 */
using System;

internal sealed class TripleHolder : AdapterBase
{
    private readonly DataNode _first;
    private readonly DataNode _second;
    private readonly DataNode _third;

    public TripleHolder(DataNode first, DataNode second, DataNode third)
    {
        _first = first ?? throw new ArgumentNullException(StringTable.Get(2071183558));
        _second = second ?? throw new ArgumentNullException(StringTable.Get(2071183613));
        _third = third;
    }
}
