using System;

/// <summary>
/// Array copies, ranges, comparisons, concatenation, hashes and wiping used by the key, buffer and
/// field-element classes (hash codes fold each element in with a multiplier of 257).
/// Null arrays stay null when copied.
/// </summary>
internal static class ArrayHelper
{
    public static T[] Clone<T>(T[] data) => data == null ? null : (T[])data.Clone();

    public static T[] CloneArray<T>(T[] data) => Clone(data);

    public static T[] Copy<T>(T[] data) => Clone(data);

    public static byte[] bkyb(byte[] data) => Clone(data);

    /// <summary>Overwrites the array with zeros.</summary>
    public static void bkyc(byte[] data)
    {
        if (data != null)
            Array.Clear(data, 0, data.Length);
    }

    /// <summary>Copies the elements from index <paramref name="from"/> up to, not including, <paramref name="to"/>.</summary>
    public static T[] CopyOfRange<T>(T[] data, int from, int to)
    {
        int length = to - from;
        if (length < 0)
            throw new ArgumentException(from + " > " + to);
        T[] result = new T[length];
        Array.Copy(data, from, result, 0, Math.Min(data.Length - from, length));
        return result;
    }

    public static T[] CopyRange<T>(T[] data, int from, int to) => CopyOfRange(data, from, to);

    public static byte[] bkxs(byte[] data, int from, int to) => CopyOfRange(data, from, to);

    public static bool AreEqual<T>(T[] a, T[] b)
    {
        if (ReferenceEquals(a, b))
            return true;
        if (a == null || b == null || a.Length != b.Length)
            return false;
        for (int i = 0; i < a.Length; i++)
        {
            if (!Equals(a[i], b[i]))
                return false;
        }
        return true;
    }

    public static int ComputeHash(byte[] data)
    {
        if (data == null)
            return 0;
        int i = data.Length;
        int hash = i + 1;
        while (--i >= 0)
        {
            hash *= 257;
            hash ^= data[i];
        }
        return hash;
    }

    public static int HashCodeOf(int[] data)
    {
        if (data == null)
            return 0;
        int i = data.Length;
        int hash = i + 1;
        while (--i >= 0)
        {
            hash *= 257;
            hash ^= data[i];
        }
        return hash;
    }

    public static int HashOf<T>(T[] data)
    {
        if (data == null)
            return 0;
        int i = data.Length;
        int hash = i + 1;
        while (--i >= 0)
        {
            hash *= 257;
            hash ^= data[i]?.GetHashCode() ?? 0;
        }
        return hash;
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
        return ComputeHash(data);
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
