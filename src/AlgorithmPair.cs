/*
 * Pairs a DataNode with a DataSource2 as an AdapterBase; the constructor rejects null for either
 * argument.
 */
using System;

internal sealed class AlgorithmPair
    : AdapterBase
{
    private readonly DataNode node;
    private readonly DataSource2 source;

    public AlgorithmPair(DataNode node, DataSource2 source)
    {
        this.node = node ?? throw new ArgumentNullException(StringTable.Get(2071115113));
        this.source = source ?? throw new ArgumentNullException(StringTable.Get(2071115108));
    }
}
