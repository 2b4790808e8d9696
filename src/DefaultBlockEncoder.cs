using System.IO;

/// <summary>
/// The block encoder the program installs by default (Encoders.blockEncoder): it adds no header
/// and hands each block on unchanged.
/// </summary>
internal sealed class DefaultBlockEncoder : IBlockEncoder
{
    public byte[] GetHeader()
    {
        return new byte[0];
    }

    /// <summary>
    /// The next length bytes of input, as a stream of their own.
    /// </summary>
    public Stream Encode(ServiceCode code, int index, byte[] key, Stream input, int length)
    {
        byte[] block = new byte[length];
        int read = 0;
        while (read < length)
        {
            int count = input.Read(block, read, length - read);
            if (count == 0)
            {
                break;
            }
            read += count;
        }
        return new MemoryStream(block, 0, read, false);
    }

    public Stream Encode(ServiceCode code, int index, byte[] key, Stream input)
    {
        return input;
    }
}
