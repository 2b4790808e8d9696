using System.IO;

/// <summary>
/// Reads big-endian unsigned integers from a stream; the end of the stream throws.
/// </summary>
internal static class StreamHelper
{
    internal static uint ReadUInt32(Stream input)
    {
        uint value = 0;
        for (int i = 0; i < 4; i++)
        {
            value = (value << 8) | ReadRequired(input);
        }
        return value;
    }

    internal static ulong ReadUInt64(Stream input)
    {
        ulong value = 0;
        for (int i = 0; i < 8; i++)
        {
            value = (value << 8) | ReadRequired(input);
        }
        return value;
    }

    private static uint ReadRequired(Stream input)
    {
        int value = input.ReadByte();
        if (value < 0)
        {
            throw new EndOfStreamException();
        }
        return (uint)value;
    }
}
