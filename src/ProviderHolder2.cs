using System;

internal class ProviderHolder2 : AdapterBase
{
    private readonly DataNode node;
    private readonly KeyParser parser;

    public ProviderHolder2(DataNode node, KeyParser parser)
    {
        // node is checked and stored first, then parser; both are required.
        if (node == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071155755));
        }
        this.node = node;
        if (parser == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071155750));
        }
        this.parser = parser;
    }
}
