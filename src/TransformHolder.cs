/*
 * Holds a node provider. The provider is either a HashProvider built over a required key and flag,
 * or a ready-made provider, in which case the key stays null.
 */
using System;

internal sealed class TransformHolder
{
    private readonly KeyBuffer key;
    private INodeProvider provider;
    private byte[] buffer;

    public TransformHolder(KeyBuffer key, bool flag)
    {
        if (key == null)
            throw new ArgumentNullException(StringTable.Get(2071042284));

        this.key = key;
        provider = new HashProvider(this.key, flag);
    }

    public TransformHolder(INodeProvider provider)
    {
        key = null;
        this.provider = provider;
    }
}
