using System.IO;

/// <summary>
/// An OpenPGP string-to-key specifier read from a stream: its type, hash algorithm, salt and
/// iteration count, or for the GNU extension (type 101) its protection mode.
/// </summary>
internal sealed class BufferedReaderBase
{
    private const int GnuDummy = 101;

    private readonly int type;
    private readonly BufferSource hashAlgorithm;
    private readonly byte[] salt;
    private readonly int iterationCount = -1;
    private readonly int protectionMode = -1;

    /// <summary>
    /// A simple specifier (type 0): the hash of the passphrase, without salt.
    /// </summary>
    internal BufferedReaderBase(BufferSource hashAlgorithm)
    {
        type = 0;
        this.hashAlgorithm = hashAlgorithm;
    }

    internal BufferedReaderBase(Stream input)
    {
        type = ReadRequired(input);
        hashAlgorithm = (BufferSource)ReadRequired(input);
        if (type != GnuDummy)
        {
            if (type != 0)
            {
                salt = new byte[8];
                for (int i = 0; i < salt.Length; i++)
                {
                    salt[i] = (byte)ReadRequired(input);
                }
                if (type == 3)
                {
                    iterationCount = ReadRequired(input);
                }
            }
        }
        else
        {
            // "GNU" followed by the protection mode.
            ReadRequired(input);
            ReadRequired(input);
            ReadRequired(input);
            protectionMode = ReadRequired(input);
        }
    }

    public int Type => type;

    public BufferSource HashAlgorithm => hashAlgorithm;

    internal int GetProtectionMode()
    {
        return protectionMode;
    }

    private static int ReadRequired(Stream input)
    {
        int value = input.ReadByte();
        if (value < 0)
        {
            throw new EndOfStreamException();
        }
        return value;
    }
}
