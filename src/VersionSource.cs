/*
 * Holds a symmetric-key-encrypted session key packet: version, algorithm, AEAD mode, s2k, session
 * key, IV and tag. The public constructor makes a version 4 packet with no AEAD data. The private
 * one checks the IV and tag lengths against the AEAD mode before storing anything.
 */
using System;
using App.Charting;

internal sealed class VersionSource : AttributeBase
{
    private readonly byte version;
    private readonly SymmetricAlgorithm2 algorithm;
    private readonly CipherParameters2 aeadMode;
    private readonly BufferedReaderBase s2k;
    private readonly byte[] sessionKey;
    private readonly byte[] iv;
    private readonly byte[] authTag;

    [Obsolete("Use 'CreateV4Packet' instead")]
    public VersionSource(SymmetricAlgorithm2 algorithm, BufferedReaderBase s2k, byte[] sessionKey) : base(PacketTag.SymmetricKeyEncryptedSessionKey)
    {
        // Version 4 has no AEAD part, so the mode is its default value and the IV and tag are
        // null.
        version = 4;
        this.algorithm = algorithm;
        aeadMode = default(CipherParameters2);
        this.s2k = s2k;
        this.sessionKey = sessionKey;
        iv = null;
        authTag = null;
    }

    private VersionSource(byte version, SymmetricAlgorithm2 algorithm, CipherParameters2 aeadMode, byte[] iv, BufferedReaderBase s2k, byte[] sessionKey, byte[] authTag) : base(PacketTag.SymmetricKeyEncryptedSessionKey)
    {
        // The IV and tag lengths must equal what AeadLengths gives for the mode. A mismatch throws
        // ArgumentException naming the expected and actual lengths, before any field is set.
        int ivLength = AeadLengths.GetIvLength(aeadMode);
        if (ivLength != iv.Length)
        {
            throw new ArgumentException($"{StringTable.Get(2071130604)}{ivLength}{StringTable.Get(2071130555)}{iv.Length}", StringTable.Get(2071130548));
        }

        int tagLength = AeadLengths.GetTagLength(aeadMode);
        if (tagLength != authTag.Length)
        {
            throw new ArgumentException($"{StringTable.Get(2071130531)}{tagLength}{StringTable.Get(2071130555)}{authTag.Length}", StringTable.Get(2071130483));
        }

        this.version = version;
        this.algorithm = algorithm;
        this.aeadMode = aeadMode;
        this.s2k = s2k;
        this.sessionKey = sessionKey;
        this.iv = iv;
        this.authTag = authTag;
    }

    public int Version => version;
}
