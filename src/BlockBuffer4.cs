using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class BlockBuffer4 : IBlockCipher2, TableCipherBase
{
    private byte[] bufferA;

    private byte[] bufferB;

    private byte[] bufferC;

    private int blockSize;

    private TableCipherBase inner;

    private bool enabled;

    public BlockBuffer4(TableCipherBase inner)
    {
        this.inner = inner;
        // The block size is read once from inner, which must be non-null. All three buffers share
        // that size for the lifetime of this object.
        blockSize = inner.GetBlockSize();
        bufferA = new byte[blockSize];
        bufferB = new byte[blockSize];
        bufferC = new byte[blockSize];
    }

    public int GetBlockSize() => blockSize;
}
