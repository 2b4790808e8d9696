/*
 * A value key over a byte array that is handled as two halves. Equality and hashing compare the
 * contents of the whole array. ToString prints each half as decimal byte values, with a table
 * string between values and another between the halves.
 */
using System;

internal readonly partial struct ByteKey2 : IEquatable<ByteKey2>
{
    private readonly byte[] bytes;

    private readonly int checksum;

    private ByteKey2(byte[] data)
    {
        // Odd lengths split unevenly: with 5 bytes num is 2, so the checksum call gets 2 for both
        // numbers, and ToString prints bytes 0–1 and then 2–4.
        int num = data.Length / 2;
        // The array is stored, not copied, so changing it afterwards changes the key's equality
        // and hash.
        bytes = data;
        checksum = CalculateChecksum(data, num, num, matchMask: true);
    }

    public bool Equals(ByteKey2 other)
    {
        return ArrayHelper.AreEqual(bytes, other.bytes);
    }

    public override bool Equals(object obj)
    {
        if (obj is ByteKey2)
        {
            ByteKey2 other = (ByteKey2)obj;
            return Equals(other);
        }
        return false;
    }

    public override int GetHashCode()
    {
        return ArrayHelper.GetArrayHashCode(bytes);
    }

    public override string ToString()
    {
        int num = default(int);
        string text = string.Empty;
        for (int i = 0; i < bytes.Length / 2; i++)
        {
            string text2 = text;
            num = bytes[i] & 255;
            text = text2 + num + StringTable.Get(2071175793);
        }
        // Cuts the last character of the text; when the first half is empty (0 or 1 bytes in all)
        // the text is empty and Substring(0, -1) throws ArgumentOutOfRangeException.
        text = text.Substring(0, text.Length - 1);
        text += StringTable.Get(2071109427);
        for (int i = bytes.Length / 2; i < bytes.Length; i++)
        {
            string text2 = text;
            num = bytes[i] & 255;
            text = text2 + num + StringTable.Get(2071175793);
        }
        text = text.Substring(0, text.Length - 1);
        return text;
    }
}
