using System.IO;

/// <summary>
/// OpenPGP string-to-key specifier: how a passphrase becomes a key. Read from a packet stream, or
/// built from a hash algorithm with an optional salt and iteration count.
/// </summary>
internal class BufferedReaderBase
{
    private const int Simple = 0;
    private const int Salted = 1;
    private const int SaltedAndIterated = 3;
    private const int GnuDummy = 101;

    private readonly int type;
    private readonly BufferSource algorithm;
    private readonly byte[] iv;
    private readonly int itCount = -1;
    private readonly int protectionMode = -1;

    public BufferedReaderBase(Stream input)
    {
        type = ReadByte(input);
        algorithm = (BufferSource)ReadByte(input);
        if (type == GnuDummy)
        {
            // "GNU" marker, then the protection mode.
            ReadByte(input);
            ReadByte(input);
            ReadByte(input);
            protectionMode = ReadByte(input);
            return;
        }
        if (type != Simple)
        {
            iv = new byte[8];
            if (ArrayGuard.ReadFully(input, iv) != iv.Length)
                throw new EndOfStreamException();
            if (type == SaltedAndIterated)
                itCount = ReadByte(input);
        }
    }

    public BufferedReaderBase(BufferSource algorithm)
    {
        type = Simple;
        this.algorithm = algorithm;
    }

    public BufferedReaderBase(BufferSource algorithm, byte[] iv, int itCount)
    {
        type = SaltedAndIterated;
        this.algorithm = algorithm;
        this.iv = iv;
        this.itCount = itCount;
    }

    /// <summary>The specifier type: 0 simple, 1 salted, 3 salted and iterated, 101 GNU dummy.</summary>
    public int Type => type;

    public BufferSource HashAlgorithm => algorithm;

    /// <summary>The GNU protection mode, or -1 for other types.</summary>
    public int GetProtectionMode() => protectionMode;

    private static int ReadByte(Stream input)
    {
        int value = input.ReadByte();
        if (value < 0)
            throw new EndOfStreamException();
        return value;
    }
}
