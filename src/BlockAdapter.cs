/*
 * Wraps a block cipher in a BlockBuffer4 and pairs it with a mode to produce blocks of a chosen
 * bit size.
 */
using System;

internal sealed class BlockAdapter : BlockTransformBase
{
    public override int GetBlockSize() => _blockSize;
    private byte[] _buffer;
    private int _bufferPosition;
    private IBlockCipher2 _cipher;
    private IBlockMode _mode;
    private int _blockSize;

    public BlockAdapter(TableCipherBase cipher, int bitSize, IBlockMode mode)
    {
        // Only whole bytes are accepted: 64 bits gives a block size of 8, while 60 bits throws.
        if (bitSize % 8 != 0)
        {
            throw new ArgumentException(StringTable.GetString(2071044809));
        }
        _cipher = new BlockBuffer4(cipher);
        _mode = mode;
        _blockSize = bitSize / 8;
        _buffer = new byte[cipher.GetBlockSize()];
        _bufferPosition = 0;
    }
}
