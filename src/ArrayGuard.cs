using System;
using System.IO;

/// <summary>
/// Buffer-argument checks and whole-stream reads for the stream and packet classes.
/// </summary>
internal static class ArrayGuard
{
    /// <summary>
    /// Throws unless offset and count lie within the buffer.
    /// </summary>
    internal static void ValidateBufferArguments(byte[] buffer, int offset, int count)
    {
        if (buffer == null)
        {
            throw new ArgumentNullException(nameof(buffer));
        }
        if (offset < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(offset));
        }
        if (count < 0 || count > buffer.Length - offset)
        {
            throw new ArgumentOutOfRangeException(nameof(count));
        }
    }

    internal static void ValidateRange(byte[] buffer, int offset, int count)
    {
        ValidateBufferArguments(buffer, offset, count);
    }

    /// <summary>
    /// Everything left in the stream.
    /// </summary>
    internal static byte[] ReadAll(Stream input)
    {
        MemoryStream output = new MemoryStream();
        input.CopyTo(output);
        return output.ToArray();
    }

    internal static byte[] ReadBlock(Stream input)
    {
        return ReadAll(input);
    }

    /// <summary>
    /// Reads and discards the rest of the stream.
    /// </summary>
    internal static void Drain(Stream input)
    {
        input.CopyTo(Stream.Null);
    }
}
