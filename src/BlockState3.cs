using System;

/// <summary>
/// Feedback mode over a cipher with an 8-byte block. The register, feedback and output buffers are
/// each one block long.
/// </summary>
internal sealed class BlockState3 : BlockModeBase, TableCipherBase
{
    public int GetBlockSize() => blockSize;
    private byte[] register;
    private byte[] feedback;
    private byte[] output;
    private readonly int blockSize;
    private readonly TableCipherBase cipher;
    private bool firstBlock;
    private int position;
    private int count;
    public BlockState3(TableCipherBase cipher)
    {
        firstBlock = true;
        this.cipher = cipher;
        blockSize = cipher.GetBlockSize();
        // Only 64-bit block ciphers are accepted. A 16-byte block throws.
        if (blockSize != 8) throw new ArgumentException(StringTable.Get(2071046355));
        register = new byte[cipher.GetBlockSize()];
        feedback = new byte[cipher.GetBlockSize()];
        output = new byte[cipher.GetBlockSize()];
    }
}
