/*
 * Keeps a required DataNode and KeyParser and exposes the node as the attribute type. GetInstance
 * converts an arbitrary object to this class.
 */
using System;

internal class ProviderHolder2 : AdapterBase
{
    private readonly DataNode node;
    private readonly KeyParser parser;

    public ProviderHolder2(DataNode node, KeyParser parser)
    {
        // node is checked and stored before parser is checked, so the argument name in the
        // exception shows which of the two was null.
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

    /// <summary>
    /// The attribute's type: the identifier it is filed under.
    /// </summary>
    public DataNode GetAttributeType() => node;

    /// <summary>
    /// null maps to null, and a ProviderHolder2 or any subclass comes back unchanged. Any other
    /// object throws ArgumentException naming its runtime type.
    /// </summary>
    public static ProviderHolder2 GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case ProviderHolder2 holder:
                return holder;
        }
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    /// <summary>
    /// bbez is a second name for GetInstance and behaves identically.
    /// </summary>
    public static ProviderHolder2 bbez(object obj) => GetInstance(obj);
}
