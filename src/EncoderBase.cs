using System.IO;
using Org.BouncyCastle.Math;

/// <summary>
/// An OpenPGP object that writes itself in its wire form.
/// </summary>
internal abstract class EncoderBase
{
    internal abstract void Encode(Stream output);

    /// <summary>
    /// The wire form as a byte array.
    /// </summary>
    internal byte[] Encode()
    {
        MemoryStream buffer = new MemoryStream();
        Encode(buffer);
        return buffer.ToArray();
    }

    /// <summary>
    /// Reads a multiprecision integer: a two-byte big-endian bit count, then the magnitude in as
    /// many bytes as the bits need. The flag is passed on by the callers and not used here.
    /// </summary>
    protected static BigInteger ReadValue(Stream input, bool flag)
    {
        int high = input.ReadByte();
        int low = input.ReadByte();
        if (high < 0 || low < 0)
        {
            throw new EndOfStreamException();
        }
        int bits = (high << 8) | low;
        byte[] bytes = new byte[(bits + 7) / 8];
        int offset = 0;
        while (offset < bytes.Length)
        {
            int read = input.Read(bytes, offset, bytes.Length - offset);
            if (read < 1)
            {
                throw new EndOfStreamException();
            }
            offset += read;
        }
        return new BigInteger(1, bytes);
    }

    /// <summary>
    /// Writes a multiprecision integer in the form <see cref="ReadValue"/> reads.
    /// </summary>
    protected static void WriteValue(Stream output, BigInteger value)
    {
        int bits = value.BitLength;
        output.WriteByte((byte)(bits >> 8));
        output.WriteByte((byte)bits);
        byte[] bytes = value.ToByteArrayUnsigned();
        output.Write(bytes, 0, bytes.Length);
    }
}
