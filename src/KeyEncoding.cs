/*
 * Holds either a node with an already encoded value, or a key from which the encoded value is
 * produced by wcc().
 */
using System;

internal sealed partial class KeyEncoding
    : AdapterBase
{
    private static readonly byte[] prefix;
    private readonly DataNode node;
    private readonly bni key;
    private readonly DataSource2 encoded;

    public KeyEncoding(DataNode node, DataSource2 encoded)
    {
        // The encoded value is rejected unless its __n2bb247831cd2ddd343a49c29() result equals the
        // length of the static prefix.
        if (encoded.__n2bb247831cd2ddd343a49c29() != prefix.Length)
        {
            throw new ArgumentException(StringTable.vqk(2071154067), StringTable.vqk(2071154089));
        }
        this.node = node;
        this.key = null;
        this.encoded = encoded;
    }

    /// <summary>
    /// key is assigned before wcc() is called, and node is left null.
    /// </summary>
    public KeyEncoding(bni key)
    {
        this.node = null;
        this.key = key;
        this.encoded = wcc();
    }
}
