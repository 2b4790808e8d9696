/*
 * Accepts only a block transform whose block size is exactly one byte, and keeps it with a
 * one-byte scratch array.
 */
using System;
using System.Security.Cryptography;

internal sealed class SingleByteBlockTransform : IBlockTransform2
{
    private readonly BlockTransformBase cipher;

    private readonly byte[] singleByte = new byte[1];

    public SingleByteBlockTransform(BlockTransformBase source)
    {

        if (source == null)
        {
            throw new ArgumentNullException(StringTable.Decode(2071063142));
        }

        // The source is cast to TableCipherBase to read its block size. A source that does not
        // implement it throws InvalidCastException rather than ArgumentException.
        if (((TableCipherBase)source).GetBlockSize() != 1)
        {
            throw new ArgumentException(StringTable.Decode(2071063069), StringTable.Decode(2071063089));
        }

        cipher = source;
    }
}
