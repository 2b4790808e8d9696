using System;

/// <summary>
/// Array helpers of the crypto files: copies, comparison, concatenation and the hash codes the
/// key and field-element classes use (each element folded in with a multiplier of 257).
/// </summary>
internal static class ArrayHelper
{
    internal static byte[] Clone(byte[] data)
    {
        return data == null ? null : (byte[])data.Clone();
    }

    internal static byte[] bkyb(byte[] data)
    {
        return Clone(data);
    }

    internal static bool AreEqual(byte[] a, byte[] b)
    {
        if (ReferenceEquals(a, b))
        {
            return true;
        }
        if (a == null || b == null)
        {
            return false;
        }
        return a.AsSpan().SequenceEqual(b);
    }

    internal static bool ubt(byte[] a, byte[] b)
    {
        return AreEqual(a, b);
    }

    internal static byte[] Concatenate(byte[] a, byte[] b)
    {
        if (a == null)
        {
            return Clone(b);
        }
        if (b == null)
        {
            return Clone(a);
        }
        byte[] result = new byte[a.Length + b.Length];
        Array.Copy(a, 0, result, 0, a.Length);
        Array.Copy(b, 0, result, a.Length, b.Length);
        return result;
    }

    internal static int ComputeHashCode(byte[] data)
    {
        if (data == null)
        {
            return 0;
        }
        int i = data.Length;
        int hc = i + 1;
        while (--i >= 0)
        {
            hc *= 257;
            hc ^= data[i];
        }
        return hc;
    }

    internal static int ubt(byte[] data)
    {
        return ComputeHashCode(data);
    }

    internal static int ubt(uint[] data, int off, int len)
    {
        if (data == null)
        {
            return 0;
        }
        int hc = len + 1;
        while (--len >= 0)
        {
            hc *= 257;
            hc ^= (int)data[off + len];
        }
        return hc;
    }

    internal static int GetHashCode(uint[] data, int off, int len)
    {
        return ubt(data, off, len);
    }

    internal static int ComputeHash(uint[] data, int off, int len)
    {
        return ubt(data, off, len);
    }

    internal static int ComputeHash(ulong[] data, int off, int len)
    {
        if (data == null)
        {
            return 0;
        }
        int hc = len + 1;
        while (--len >= 0)
        {
            ulong di = data[off + len];
            hc *= 257;
            hc ^= (int)di;
            hc *= 257;
            hc ^= (int)(di >> 32);
        }
        return hc;
    }

    internal static int HashCode(ulong[] data, int off, int len)
    {
        return ComputeHash(data, off, len);
    }

    internal static int HashRange(ulong[] data, int off, int len)
    {
        return ComputeHash(data, off, len);
    }
}
