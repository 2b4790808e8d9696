/*
 * Parses a signature-tagged packet from a PacketReader, or builds one from given fields. Reading
 * takes the version, then either the fixed layout of versions 2 and 3 or the version 4 layout with
 * hashed and unhashed subpacket areas. Two fingerprint bytes and the signature values for the key
 * algorithm follow. In version 4 the key id comes from the last issuer subpacket, with the
 * unhashed area read last; the creation time comes only from the hashed area. Creation times are
 * kept in milliseconds.
 */
using System.IO;
using App.Charting;

internal sealed partial class PublicKeyPacket : AttributeBase
{
    private int version;
    private int signatureType;
    private long creationTime;
    private ulong keyId;
    private KeyAlgorithm keyAlgorithm;
    private BufferSource hashAlgorithm;
    private NonNegativeInteger[] signature;
    private byte[] fingerprint;
    private EntryKey[] hashedData;
    private EntryKey[] unhashedData;
    private byte[] signatureEncoding;
    private readonly byte[] salt;

    internal PublicKeyPacket(PacketReader reader, bool newFormat) : base(PacketTag.Signature, newFormat)
    {
        version = reader.ReadRequiredByte();
        // Versions 2 and 3: one byte is read and discarded, then come the signature type, a
        // four-byte creation time in seconds, an eight-byte key id, and one byte each for key and
        // hash algorithm. Example: 1 second becomes 1000.
        if (version == 3 || version == 2)
        {
            reader.ReadRequiredByte();
            signatureType = reader.ReadRequiredByte();
            creationTime = StreamHelper.ReadUInt32(reader) * 1000L;
            keyId = StreamHelper.ReadUInt64(reader);
            keyAlgorithm = (KeyAlgorithm)reader.ReadRequiredByte();
            hashAlgorithm = (BufferSource)reader.ReadRequiredByte();
        }
        else if (version == 4)
        {
            // Version 4 has no fixed time or key id; both come from the subpackets that follow.
            signatureType = reader.ReadRequiredByte();
            keyAlgorithm = (KeyAlgorithm)reader.ReadRequiredByte();
            hashAlgorithm = (BufferSource)reader.ReadRequiredByte();

            hashedData = ReadSubpackets(reader);
            // The two calls below go over the areas again in the same order, so the values found
            // last still win.
            foreach (EntryKey subpacket in hashedData)
            {
                if (subpacket is IssuerKeySubpacket issuer)
                {
                    keyId = GetKeyId(issuer);
                }
                else if (subpacket is CreationTimeSubpacket created)
                {
                    creationTime = GetCreationTime(created);
                }
            }

            unhashedData = ReadSubpackets(reader);
            // Only issuer subpackets count in the unhashed area; a creation time there is not
            // used.
            foreach (EntryKey subpacket in unhashedData)
            {
                if (subpacket is IssuerKeySubpacket issuer)
                {
                    keyId = GetKeyId(issuer);
                }
            }

            ProcessAllSubpackets();
            ProcessHashedSubpackets();
        }
        else
        {
            // Versions other than 2, 3 and 4 are rejected here, with the version number in the
            // message.
            ArrayGuard.Drain(reader);
            throw new UnsupportedPacketException(StringTable.Get(2071131498) + version.ToString());
        }

        // Every accepted version ends with two fingerprint bytes followed by the signature values.
        fingerprint = new byte[2];
        reader.ReadFully(fingerprint);

        // The RSA algorithms carry one integer; ElGamal, DSA, ECDSA and EdDSA carry two, read in
        // order.
        switch (keyAlgorithm)
        {
            case KeyAlgorithm.RsaGeneral:
            case KeyAlgorithm.RsaSign:
                NonNegativeInteger value = new NonNegativeInteger(reader);
                signature = new NonNegativeInteger[] { value };
                break;
            case KeyAlgorithm.ElGamalEncrypt:
            case KeyAlgorithm.Dsa:
            case KeyAlgorithm.ElGamalGeneral:
                NonNegativeInteger r = new NonNegativeInteger(reader);
                NonNegativeInteger s = new NonNegativeInteger(reader);
                signature = new NonNegativeInteger[] { r, s };
                break;
            case KeyAlgorithm.ECDsa:
            case KeyAlgorithm.EdDsa:
                NonNegativeInteger ecR = new NonNegativeInteger(reader);
                NonNegativeInteger ecS = new NonNegativeInteger(reader);
                signature = new NonNegativeInteger[] { ecR, ecS };
                break;
            default:
                // Algorithm numbers 100 to 110 inclusive have no known layout: signature stays
                // null and the rest is read with ArrayGuard.ReadAll into signatureEncoding. Any
                // other unknown number throws IOException.
                if ((int)keyAlgorithm < 100 || (int)keyAlgorithm > 110)
                {
                    throw new IOException(StringTable.Get(2071131414) + keyAlgorithm.ToString());
                }
                signature = null;
                signatureEncoding = ArrayGuard.ReadAll(reader);
                break;
        }
    }

    /// <summary>
    /// Builds a packet with no subpacket areas, in the old format, then sets the creation time
    /// directly, since with no hashed area nothing else sets it.
    /// </summary>
    public PublicKeyPacket(int version, int signatureType, long keyId, KeyAlgorithm keyAlgorithm, BufferSource hashAlgorithm, long creationTime, byte[] fingerprint, NonNegativeInteger[] signature)
        : this(version, signatureType, keyId, keyAlgorithm, hashAlgorithm, null, null, fingerprint, signature)
    {
        this.creationTime = creationTime;
    }

    /// <summary>
    /// The key id is kept as given, and issuer subpackets never replace it. Only the creation time
    /// is taken from hashedData, and only when hashedData is given.
    /// </summary>
    public PublicKeyPacket(int version, bool newFormat, int signatureType, long keyId, KeyAlgorithm keyAlgorithm, BufferSource hashAlgorithm, EntryKey[] hashedData, EntryKey[] unhashedData, byte[] fingerprint, NonNegativeInteger[] signature)
        : base(PacketTag.Signature, newFormat)
    {
        this.version = version;
        this.signatureType = signatureType;
        this.keyId = (ulong)keyId;
        this.keyAlgorithm = keyAlgorithm;
        this.hashAlgorithm = hashAlgorithm;
        this.hashedData = hashedData;
        this.unhashedData = unhashedData;
        this.fingerprint = fingerprint;
        this.signature = signature;
        if (hashedData != null)
        {
            ProcessHashedSubpackets();
        }
    }

    /// <summary>
    /// Same as the constructor above, with newFormat false.
    /// </summary>
    public PublicKeyPacket(int version, int signatureType, long keyId, KeyAlgorithm keyAlgorithm, BufferSource hashAlgorithm, EntryKey[] hashedData, EntryKey[] unhashedData, byte[] fingerprint, NonNegativeInteger[] signature)
        : this(version, false, signatureType, keyId, keyAlgorithm, hashAlgorithm, hashedData, unhashedData, fingerprint, signature)
    {
    }

    /// <summary>
    /// A subpacket area: a two-byte length, then subpackets each with its own length, a type byte
    /// (the top bit marks it critical) and its data.
    /// </summary>
    private static EntryKey[] ReadSubpackets(PacketReader reader)
    {
        // Example: length bytes 0x01, 0x2C give 300; the whole area is read at once and parsed
        // from memory.
        int length = (reader.ReadRequiredByte() << 8) | reader.ReadRequiredByte();
        byte[] area = new byte[length];
        reader.ReadFully(area);
        System.Collections.Generic.List<EntryKey> list = new System.Collections.Generic.List<EntryKey>();
        int pos = 0;
        while (pos < area.Length)
        {
            int first = area[pos++];
            int bodyLength;
            bool isLongLength = false;
            // A first byte below 192 is the length itself. From 192 to 254 a second byte is added,
            // so 193 then 10 gives (1 << 8) + 10 + 192 = 458. A first byte of 255 is followed by a
            // four-byte big-endian length, marked as isLongLength.
            if (first < 192)
            {
                bodyLength = first;
            }
            else if (first < 255)
            {
                bodyLength = ((first - 192) << 8) + area[pos++] + 192;
            }
            else
            {
                isLongLength = true;
                bodyLength = (area[pos] << 24) | (area[pos + 1] << 16) | (area[pos + 2] << 8) | area[pos + 3];
                pos += 4;
            }
            // The length counts the type byte, so it must be at least 1 and fit in what is left of
            // the area; otherwise EndOfStreamException.
            if (bodyLength < 1 || pos + bodyLength > area.Length)
            {
                throw new EndOfStreamException();
            }
            int type = area[pos];
            // The top bit of the type byte is the critical flag, and the low seven bits choose the
            // kind.
            bool critical = (type & 0x80) != 0;
            byte[] data = new byte[bodyLength - 1];
            System.Array.Copy(area, pos + 1, data, 0, data.Length);
            pos += bodyLength;
            switch ((KeyKind)(type & 0x7F))
            {
                // Issuer and creation-time subpackets with fewer than 8 or 4 data bytes fall
                // through to the plain EntryKey case, so the key id and time are never read from
                // them.
                case KeyKind.IssuerKeyId when data.Length >= 8:
                    list.Add(new IssuerKeySubpacket(critical, isLongLength, data));
                    break;
                case KeyKind.CreationTime when data.Length >= 4:
                    list.Add(new CreationTimeSubpacket(critical, isLongLength, data));
                    break;
                case KeyKind.KeyFlags:
                    list.Add(new KeyUsageBits(critical, isLongLength, data));
                    break;
                default:
                    list.Add(new EntryKey((KeyKind)(type & 0x7F), critical, isLongLength, data));
                    break;
            }
        }
        return list.ToArray();
    }

    private static ulong GetKeyId(IssuerKeySubpacket issuer)
    {
        return issuer.KeyId;
    }

    private static long GetCreationTime(CreationTimeSubpacket created)
    {
        // Seconds become milliseconds, as in the version 2 and 3 path: 60 gives 60000.
        return created.Seconds * 1000L;
    }

    /// <summary>
    /// The issuer key id from both areas, the unhashed area last.
    /// </summary>
    private void ProcessAllSubpackets()
    {
        foreach (EntryKey[] area in new[] { hashedData, unhashedData })
        {
            // Areas left null by the building constructors are skipped.
            if (area == null)
            {
                continue;
            }
            foreach (EntryKey subpacket in area)
            {
                if (subpacket is IssuerKeySubpacket issuer)
                {
                    keyId = GetKeyId(issuer);
                }
            }
        }
    }

    /// <summary>
    /// The creation time from the hashed area.
    /// </summary>
    private void ProcessHashedSubpackets()
    {
        // The reading path always fills hashedData, and the building constructor calls this only
        // when hashedData was given. If several creation times appear, the last one wins.
        foreach (EntryKey subpacket in hashedData)
        {
            if (subpacket is CreationTimeSubpacket created)
            {
                creationTime = GetCreationTime(created);
            }
        }
    }

    public int Version => version;
}
