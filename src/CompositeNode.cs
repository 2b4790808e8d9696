/*
 * Pairs a required DataNode with a required inner AdapterBase, which may come from a
 * CertificateIdentifier.
 */
using System;

internal sealed class CompositeNode : AdapterBase
{
    private readonly DataNode node;
    private readonly AdapterBase inner;

    /// <summary>
    /// The identifier is stored in inner, the same field the other constructor fills. Both
    /// arguments throw ArgumentNullException when null.
    /// </summary>
    public CompositeNode(DataNode node, CertificateIdentifier identifier)
    {
        this.node = node != null ? node : throw new ArgumentNullException(StringTable.vqk(2071144901));
        this.inner = identifier != null ? identifier : throw new ArgumentNullException(StringTable.vqk(2071144944));
    }

    public CompositeNode(DataNode node, AdapterBase inner)
    {
        this.node = node != null ? node : throw new ArgumentNullException(StringTable.vqk(2071144943));
        this.inner = inner != null ? inner : throw new ArgumentNullException(StringTable.vqk(2071144858));
    }
}
