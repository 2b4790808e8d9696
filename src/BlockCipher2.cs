using System;
using System.Collections.Generic;

/// <summary>
/// Mode cipher over two 128-bit block ciphers: one for data and one keyed for hashing. Its buffers
/// track AAD and data lengths separately.
/// </summary>
internal sealed class BlockCipher2 : ModeBase, IModeCipher
{
    private readonly TableCipherBase cipher;
    private readonly TableCipherBase keyCipher;
    private bool initialized;
    private int macSize;
    private byte[] nonce;
    private IList<byte[]> aadChunks;
    private byte[] key;
    private byte[] hashKey;
    private byte[] counterBlock;
    private byte[] lengthBlock;
    private byte[] hashBlock;
    private byte[] macBlock;
    private byte[] initialCounter;
    private byte[] aadBuffer;
    private byte[] dataBuffer;
    private int aadPosition;
    private int dataPosition;
    private long aadLength;
    private long dataLength;
    private byte[] lastBlock;
    private byte[] tag;
    private byte[] xorBlock;
    private byte[] bufferBlock;
    private byte[] output;
    public BlockCipher2(TableCipherBase cipher, TableCipherBase keyCipher)
    {
        // The length block is 24 bytes; the hash and XOR blocks are one 16-byte block each.
        lengthBlock = new byte[24];
        hashBlock = new byte[16];
        xorBlock = new byte[16];
        if (cipher == null) throw new ArgumentNullException(StringTable.Get(2071049389));
        // Both ciphers must use a 16-byte block. Any other size throws before either cipher is
        // stored.
        if (cipher.GetBlockSize() != 16) throw new ArgumentException(string.Concat(StringTable.Get(2071049304), 16.ToString()), StringTable.Get(2071049337));
        if (keyCipher == null) throw new ArgumentNullException(StringTable.Get(2071049332));
        if (keyCipher.GetBlockSize() != 16) throw new ArgumentException(string.Concat(StringTable.Get(2071049304), 16.ToString()), StringTable.Get(2071049315));
        // The block sizes are compared again to confirm the two ciphers match.
        if (!cipher.GetBlockSize().Equals(keyCipher.GetBlockSize())) throw new ArgumentException(StringTable.Get(2071049246));
        this.cipher = cipher;
        this.keyCipher = keyCipher;
    }
}
