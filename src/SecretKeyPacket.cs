/*
 * Parses a secret key packet. It reads the public key first, using the subkey form for a
 * SecretSubkeyPacket, then a usage byte that decides which cipher, S2K, IV and key-data fields
 * follow. The second constructor assembles the same state from parts and rejects two combinations.
 */
using System;
using System.IO;
using App.Charting;

internal class SecretKeyPacket : AttributeBase
{
    private KeyOwner _publicKey;
    private readonly byte[] _secretKeyData;
    private int _usage;
    private SymmetricAlgorithm2 _encAlgorithm;
    private CipherParameters2 _aeadAlgorithm;
    private BufferedReaderBase _s2k;
    private byte[] _iv;

    internal SecretKeyPacket(PacketTag tag, PacketReader reader, bool newFormat)
        : base(tag, newFormat)
    {
        if (this is SecretSubkeyPacket)
            _publicKey = new PublicSubkeyPacket(reader, newFormat);
        else
            _publicKey = new KeyOwner(reader, newFormat);

        byte version = _publicKey.GetVersion();
        _usage = reader.ReadByte();

        // One extra byte is read and discarded for FormatA always, and for FormatB only when usage
        // is nonzero.
        if (version == KeyOwner.FormatA || (version == KeyOwner.FormatB && _usage != 0))
            reader.ReadByte();

        // Usage 253 to 255 means a separate cipher byte follows; any other usage value is itself
        // the cipher, so usage 0 gives cipher 0.
        if (_usage == 255 || _usage == 254 || _usage == 253)
            _encAlgorithm = (SymmetricAlgorithm2)reader.ReadByte();
        else
            _encAlgorithm = (SymmetricAlgorithm2)_usage;

        if (_usage == 253)
            _aeadAlgorithm = (CipherParameters2)reader.ReadByte();

        // FormatB puts a one-byte length before the S2K, so the S2K is parsed from its own copy of
        // at most 255 bytes and cannot read past it.
        if (version == KeyOwner.FormatB && (_usage == 254 || _usage == 253))
        {
            byte[] s2kData = new byte[reader.ReadByte()];
            reader.ReadFully(s2kData);
            try
            {
                _s2k = new BufferedReaderBase(new MemoryStream(s2kData, false));
            }
            catch (StreamFormatException e)
            {
                throw new PacketException(StringTable.Get(2071131858), e);
            }
        }
        else if (_usage == 255 || _usage == 254 || _usage == 253)
        {
            _s2k = new BufferedReaderBase(reader);
        }

        if (_usage == 253)
        {
            try
            {
                _iv = new byte[AeadLengths.GetIvLength(_aeadAlgorithm)];
            }
            catch (ArgumentException e)
            {
                throw new PacketException(StringTable.Get(2071131897), e);
            }
            reader.ReadFully(_iv);
        }
        else if (!(_s2k != null && _s2k.Type == 101 && _s2k.GetProtectionMode() == 1) && _usage != 0)
        {
            if ((int)_encAlgorithm < 7)
                _iv = new byte[8];
            else
                _iv = new byte[16];

            reader.ReadFully(_iv);
        }

        if (version == KeyOwner.FormatA)
        {
            long length = LengthReader.Read(reader);
            // Reads two bytes more than the stated length when usage is 255 or 0, so a length of
            // 100 reads 102 bytes. The sum is checked against MaxLength before the array is
            // allocated.
            if (_usage == 255 || _usage == 0)
                length += 2L;

            if (length > KeyOwner.MaxLength)
                throw new PacketException($"{StringTable.Get(2071131802)}{length}{StringTable.Get(2071131778)}{KeyOwner.MaxLength}{StringTable.Get(2071131818)}");

            _secretKeyData = new byte[(int)length];
            reader.ReadFully(_secretKeyData);
            return;
        }

        _secretKeyData = reader.ReadAll();
    }

    internal SecretKeyPacket(PacketTag tag, KeyOwner publicKey, SymmetricAlgorithm2 encAlgorithm, CipherParameters2 aeadAlgorithm, int usage, BufferedReaderBase s2k, byte[] iv, byte[] secretKeyData)
        : base(tag, publicKey.HasNewFormat())
    {
        _publicKey = publicKey;
        _encAlgorithm = encAlgorithm;
        _aeadAlgorithm = aeadAlgorithm;
        _usage = usage;
        _s2k = s2k;
        // The IV is copied, while the key data array is kept as given.
        _iv = ArrayHelper.Clone(iv);
        _secretKeyData = secretKeyData;

        // An S2K of type 4 is accepted only with usage 253, and FormatB keys may not use usage
        // 255.
        if (s2k != null && s2k.Type == 4 && usage != 253)
            throw new ArgumentException(StringTable.Get(2071131811));

        if (publicKey.GetVersion() == KeyOwner.FormatB && usage == 255)
            throw new ArgumentException(StringTable.Get(2071131753));
    }

    /// <summary>
    /// The public key packet this secret key packet carries.
    /// </summary>
    internal KeyOwner bllr()
    {
        return _publicKey;
    }
}
