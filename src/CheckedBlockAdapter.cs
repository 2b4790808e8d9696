/*
 * Works like a block adapter but accepts only a BlockCipherTables cipher, which it wraps in
 * BlockBuffer4 with a mode. Alongside the working buffer it keeps a second buffer for the last
 * block.
 */
using System;

internal sealed class CheckedBlockAdapter : BlockTransformBase
{
    public override int GetBlockSize() => _blockSize;
    private byte[] _buffer;
    private byte[] _lastBlock;
    private int _bufferPosition;
    private TableCipherBase _cipher;
    private IBlockMode _mode;
    private int _blockSize;
    private CodeBase _first;
    private CodeBase _second;

    public CheckedBlockAdapter(TableCipherBase cipher, int bitSize, IBlockMode mode)
    {
        if (bitSize % 8 != 0)
        {
            throw new ArgumentException(StringTable.GetString(2071044809));
        }
        // The cipher type is checked after the bit size, so a bad size is reported first.
        if (!(cipher is BlockCipherTables))
        {
            throw new ArgumentException(StringTable.GetString(2071044921));
        }
        _cipher = new BlockBuffer4(cipher);
        _mode = mode;
        _blockSize = bitSize / 8;
        _buffer = new byte[cipher.GetBlockSize()];
        _lastBlock = new byte[cipher.GetBlockSize()];
        _bufferPosition = 0;
    }
}
