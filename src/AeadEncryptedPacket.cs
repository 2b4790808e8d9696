/*
 * Reads or builds the header of a packet tagged AeadEncData. The reading constructor takes, in
 * order, a version byte that must be 1, a cipher-algorithm byte, an AEAD-algorithm byte and a
 * chunk-size byte. It then reads an IV whose length depends on the AEAD algorithm. The other
 * constructor takes the same values directly, with version fixed at 1. Version is the only value
 * exposed here.
 */
using System;

using App.Charting;

internal sealed class AeadEncryptedPacket
    : Cursor
{
    private readonly byte version;
    private readonly SymmetricAlgorithm2 cipherAlgorithm;
    private readonly CipherParameters2 aeadAlgorithm;
    private readonly byte chunkSize;
    private readonly byte[] iv;

    public AeadEncryptedPacket(PacketReader reader, bool newFormat)
        : base(reader, PacketTag.AeadEncData, newFormat)
    {
        version = reader.xpn();
        if (version != 1)
        {
            throw new UnsupportedPacketException(StringTable.vqk(2071107123) + version.ToString());
        }
        cipherAlgorithm = (SymmetricAlgorithm2)reader.xpn();
        aeadAlgorithm = (CipherParameters2)reader.xpn();
        chunkSize = reader.xpn();
        // The chunk-size byte must lie between 0 and 16. A larger value is a malformed packet, not
        // an unsupported one.
        if (chunkSize < 0 || chunkSize > 16)
        {
            throw new PacketFormatException(StringTable.vqk(2071107543));
        }
        // If GetIvLength throws ArgumentException for this AEAD algorithm, it is rethrown as
        // PacketFormatException with the algorithm's name appended and the original as inner
        // exception.
        try
        {
            iv = new byte[AeadLengths.GetIvLength(aeadAlgorithm)];
        }
        catch (ArgumentException e)
        {
            throw new PacketFormatException(StringTable.vqk(2071107568) + aeadAlgorithm.ToString(), e);
        }
        reader.xpl(iv);
    }

    /// <summary>
    /// No reader is used here, so nothing is parsed. A chunk size outside 0 to 16 throws
    /// ArgumentOutOfRangeException before any field is set. An accepted value is narrowed to a
    /// byte.
    /// </summary>
    public AeadEncryptedPacket(SymmetricAlgorithm2 cipherAlgorithm, CipherParameters2 aeadAlgorithm, int chunkSize, byte[] iv)
        : base((PacketReader)null, PacketTag.AeadEncData)
    {
        if (chunkSize < 0 || chunkSize > 16)
        {
            throw new ArgumentOutOfRangeException(StringTable.vqk(2071107478));
        }
        this.version = 1;
        this.cipherAlgorithm = cipherAlgorithm;
        this.aeadAlgorithm = aeadAlgorithm;
        this.chunkSize = (byte)chunkSize;
        this.iv = ArrayHelper.bkyb(iv);
    }

    public byte Version
    {
        get
        {
            return version;
        }
    }
}
