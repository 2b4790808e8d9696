/*
 * Wraps a table cipher and reports its own block size, given in bits as a whole number of bytes.
 * It also allocates three working buffers, each sized to the wrapped cipher's block.
 */
using System;

internal sealed class BlockInterleaver : IBlockCipher2, TableCipherBase {
    public int GetBlockSize() => blockSize;
    private byte[] firstBuffer;
    private byte[] secondBuffer;
    private byte[] thirdBuffer;
    private bool encrypting;
    private readonly int blockSize;
    private readonly TableCipherBase cipher;
    public BlockInterleaver(TableCipherBase cipher, int bitBlockSize) {
        // Masking with 7 gives the remainder mod 8, so 64 passes and becomes 8 bytes, while 4 or
        // 12 throw.
        if (bitBlockSize < 8 || (bitBlockSize & 7) != 0) {
            throw new System.ArgumentException(string.Concat(StringTable.Get(2071109381), bitBlockSize.ToString(), StringTable.Get(2071047678)), StringTable.Get(2071047651));
        }
        this.cipher = cipher;
        blockSize = bitBlockSize / 8;
        // These buffers follow the inner cipher's block size, which can differ from the value
        // GetBlockSize reports.
        firstBuffer = new byte[cipher.GetBlockSize()];
        secondBuffer = new byte[cipher.GetBlockSize()];
        thirdBuffer = new byte[cipher.GetBlockSize()];
    }
}
