/*
 * Wraps one DataNode; passing null throws ArgumentNullException at construction.
 */
using System;

internal sealed class ValueHolder3 : IDefinitionProvider, IDefinition, IStreamSource2
{
    private readonly DataNode node;

    public ValueHolder3(DataNode node)
    {
        this.node = node ?? throw new ArgumentNullException(StringTable.Get(2071133347));
    }
}
