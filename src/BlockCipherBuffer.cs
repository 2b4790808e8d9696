/*
 * Sets up buffers for a block mode that produces a MAC. The MAC length is given in bits and must
 * be whole bytes, and GetBlockSize reports that MAC length in bytes.
 */
using System;

internal sealed class BlockCipherBuffer : BlockTransformBase
{
    public override int GetBlockSize() => macSize;
    private byte[] block;
    private byte[] stateBlock;
    private int offset;
    private StateBuffers2 state;
    private IBlockMode mode;
    private int macSize;

    public BlockCipherBuffer(TableCipherBase cipher, int size, int macSizeInBits, IBlockMode mode)
    {
        // For example, 128 passes and gives 16 bytes, while 100 throws ArgumentException.
        if (macSizeInBits % 8 != 0)
        {
            throw new ArgumentException(StringTable.Get(2071044809));
        }
        block = new byte[cipher.GetBlockSize()];
        state = new StateBuffers2(cipher, size);
        this.mode = mode;
        macSize = macSizeInBits / 8;
        stateBlock = new byte[state.GetBlockSize()];
        offset = 0;
    }
}
