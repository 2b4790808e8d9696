/*
 * A fixed-length block of bytes. It is filled either by reading from a PacketReader or by copying
 * a caller's array, and Encode writes it back raw with no length prefix.
 */
using System;
using System.IO;

internal abstract class Constants
    : EncoderBase, IDisplayLabel
{
    private readonly byte[] data;

    private protected Constants()
    {
    }

    internal Constants(int length, PacketReader reader)
    {
        // Lengths above KeyOwner.oue throw IOException before any buffer is allocated.
        if (length > KeyOwner.oue)
        {
            throw new IOException(
                $"{StringTable.vqk(2071109366)}{KeyOwner.oue}{StringTable.vqk(2071109273)}{length}{StringTable.vqk(2071176132)}");
        }

        this.data = new byte[length];
        reader.xpl(this.data);
    }

    internal Constants(int length, byte[] bytes)
    {
        // The array must be exactly the declared length. Its bytes are copied into a new array, so
        // later changes to the caller's array do not reach this object.
        if (bytes.Length != length)
        {
            throw new ArgumentException(
                $"{StringTable.vqk(2071109260)}{length}{StringTable.vqk(2071109212)}{bytes.Length}");
        }

        this.data = new byte[length];
        Array.Copy(bytes, 0, this.data, 0, length);
    }

    internal override void Encode(System.IO.Stream output)
    {
        output.Write(data, 0, data.Length);
    }
}
