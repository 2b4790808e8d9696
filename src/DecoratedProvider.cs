/*
 * Pairs a required DataNode with an inner AdapterBase that may be null. A null node throws
 * ArgumentNullException.
 */
using System;

internal sealed class DecoratedProvider : AdapterBase
{
    private readonly DataNode node;
    private readonly AdapterBase inner;

    public DecoratedProvider(DataNode node, AdapterBase inner)
    {
        this.node = node ?? throw new ArgumentNullException(StringTable.vqk(2071148255));
        this.inner = inner;
    }
}
