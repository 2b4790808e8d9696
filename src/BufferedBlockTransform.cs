/*
 * Wraps a table cipher, reports that cipher's block size and allocates three buffers of that size.
 * The position and encrypting fields are not set here and keep their defaults of zero and false.
 */
using Microsoft.Extensions.Logging;
using System.Xml.Serialization;

internal sealed class BufferedBlockTransform : IBlockCipher2, TableCipherBase {
    public int GetBlockSize() => blockSize;
    private byte[] firstBuffer;
    private byte[] secondBuffer;
    private byte[] thirdBuffer;
    private readonly TableCipherBase cipher;
    private readonly int blockSize;
    private int position;
    private bool encrypting;
    public BufferedBlockTransform(TableCipherBase cipher) {
        this.cipher = cipher;
        blockSize = cipher.GetBlockSize();
        firstBuffer = new byte[blockSize];
        secondBuffer = new byte[blockSize];
        thirdBuffer = new byte[blockSize];
    }
}
