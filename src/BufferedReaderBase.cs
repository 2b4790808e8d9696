using System.IO;
using Org.BouncyCastle.Bcpg;

/// <summary>
/// String-to-key specifier of the OpenPGP code: the package's S2k, read from a stream or built from
/// a hash algorithm, salt and iteration count.
/// </summary>
internal class BufferedReaderBase : S2k
{
    public BufferedReaderBase(Stream input) : base(input)
    {
    }

    public BufferedReaderBase(HashAlgorithmTag algorithm) : base(algorithm)
    {
    }

    public BufferedReaderBase(HashAlgorithmTag algorithm, byte[] iv, int itCount) : base(algorithm, iv, itCount)
    {
    }
}
