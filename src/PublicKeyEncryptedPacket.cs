/*
 * Builds a public-key encrypted session packet, either by parsing it from a packet reader or from
 * a key id, an algorithm and data parts. Parsing reads a version octet, a 64-bit key id and an
 * algorithm octet. It then reads one integer for RSA, two for ElGamal, or one block for ECDH. Any
 * other algorithm raises IOException.
 */
using System.IO;
using App.Charting;

/// <summary>
/// Packet carrying a session key encrypted to a public key.
/// </summary>
internal sealed class PublicKeyEncryptedPacket : AttributeBase
{
    private readonly int version;
    private readonly ulong keyId;
    private readonly KeyAlgorithm algorithm;
    private readonly byte[][] data;

    internal PublicKeyEncryptedPacket(PacketReader reader, bool newFormat) : base(PacketTag.PublicKeyEncryptedSession, newFormat)
    {
        version = reader.ReadOctet();
        keyId = StreamHelper.ReadUInt64(reader);
        algorithm = (KeyAlgorithm)reader.ReadOctet();

        switch (algorithm)
        {
            case KeyAlgorithm.RsaGeneral:
            case KeyAlgorithm.RsaEncrypt:
                data = new byte[][] { new NonNegativeInteger(reader).Encode() };
                break;
            case KeyAlgorithm.ElGamalEncrypt:
            case KeyAlgorithm.ElGamalGeneral:
                NonNegativeInteger first = new NonNegativeInteger(reader);
                NonNegativeInteger second = new NonNegativeInteger(reader);
                data = new byte[][] { first.Encode(), second.Encode() };
                break;
            case KeyAlgorithm.ECDH:
                data = new byte[][] { ArrayGuard.ReadBlock(reader) };
                break;
            default:
                throw new IOException(StringTable.Get(2071128609));
        }
    }

    public PublicKeyEncryptedPacket(long keyId, KeyAlgorithm algorithm, byte[][] data) : base(PacketTag.PublicKeyEncryptedSession)
    {
        // Built packets always carry version 3, whatever version a parsed packet had.
        version = 3;
        // A negative long keeps its bits as a ulong, so -1 becomes 18446744073709551615.
        this.keyId = (ulong)keyId;
        this.algorithm = algorithm;
        this.data = new byte[data.Length][];
        for (int i = 0; i < data.Length; i++)
        {
            this.data[i] = ArrayHelper.Clone(data[i]);
        }
    }

    public int Version
    {
        get { return version; }
    }
}
