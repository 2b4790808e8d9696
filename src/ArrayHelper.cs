using System;
using System.Collections.Generic;

/// <summary>
/// Array copies, comparisons and content hashes used by the ASN.1 and crypto classes.
/// </summary>
internal static class ArrayHelper
{
    public static T[] Clone<T>(T[] data) => data == null ? null : (T[])data.Clone();

    public static T[] CloneArray<T>(T[] data) => Clone(data);

    public static T[] Copy<T>(T[] data) => Clone(data);

    public static T[] bkyb<T>(T[] data) => Clone(data);

    /// <summary>
    /// Zeroes the array (keys and secrets are wiped this way). Null is ignored.
    /// </summary>
    public static void bkyc<T>(T[] data)
    {
        if (data != null)
        {
            Array.Clear(data, 0, data.Length);
        }
    }

    public static bool AreEqual<T>(T[] a, T[] b)
    {
        if (ReferenceEquals(a, b))
        {
            return true;
        }
        if (a == null || b == null || a.Length != b.Length)
        {
            return false;
        }
        EqualityComparer<T> comparer = EqualityComparer<T>.Default;
        for (int i = 0; i < a.Length; i++)
        {
            if (!comparer.Equals(a[i], b[i]))
            {
                return false;
            }
        }
        return true;
    }

    public static bool ubt<T>(T[] a, T[] b) => AreEqual(a, b);

    /// <summary>
    /// Content hash of the whole array; 0 for null.
    /// </summary>
    public static int ComputeHashCode<T>(T[] data) => data == null ? 0 : ComputeHash(data, 0, data.Length);

    /// <summary>
    /// Content hash of count elements from offset.
    /// </summary>
    public static int ComputeHash<T>(T[] data, int offset, int count)
    {
        if (data == null)
        {
            return 0;
        }
        EqualityComparer<T> comparer = EqualityComparer<T>.Default;
        int hash = count + 1;
        for (int i = offset + count - 1; i >= offset; i--)
        {
            hash = hash * 257 ^ comparer.GetHashCode(data[i]);
        }
        return hash;
    }

    public static int ComputeHash<T>(T[] data) => ComputeHashCode(data);

    public static int GetArrayHashCode<T>(T[] data) => ComputeHashCode(data);

    public static int GetHashCode<T>(T[] data) => ComputeHashCode(data);

    public static int GetHashCode<T>(T[] data, int offset, int count) => ComputeHash(data, offset, count);

    public static int HashCode<T>(T[] data, int offset, int count) => ComputeHash(data, offset, count);

    public static int HashRange<T>(T[] data, int offset, int count) => ComputeHash(data, offset, count);

    public static int HashCodeOf<T>(T[] data) => ComputeHashCode(data);

    public static int HashOf<T>(T[] data) => ComputeHashCode(data);

    public static int ubt<T>(T[] data) => ComputeHashCode(data);

    public static int ubt<T>(T[] data, int offset, int count) => ComputeHash(data, offset, count);

    /// <summary>
    /// True when the array is null or holds a null element.
    /// </summary>
    public static bool IsNullOrContainsNull<T>(T[] items) where T : class
    {
        if (items == null)
        {
            return true;
        }
        foreach (T item in items)
        {
            if (item == null)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsNullOrHasNull<T>(T[] items) where T : class => IsNullOrContainsNull(items);

    public static bool IsNull<T>(T[] items) where T : class => IsNullOrContainsNull(items);

    /// <summary>
    /// Elements from (inclusive) to (exclusive); past the end the copy is padded with defaults.
    /// </summary>
    public static T[] CopyOfRange<T>(T[] data, int from, int to)
    {
        int length = to - from;
        if (length < 0)
        {
            throw new ArgumentException(from + " > " + to);
        }
        T[] result = new T[length];
        Array.Copy(data, from, result, 0, Math.Min(length, data.Length - from));
        return result;
    }

    public static T[] CopyRange<T>(T[] data, int from, int to) => CopyOfRange(data, from, to);

    public static T[] bkxs<T>(T[] data, int from, int to) => CopyOfRange(data, from, to);

    public static T[] Concatenate<T>(T[] a, T[] b)
    {
        if (a == null)
        {
            return Clone(b);
        }
        if (b == null)
        {
            return Clone(a);
        }
        T[] result = new T[a.Length + b.Length];
        Array.Copy(a, 0, result, 0, a.Length);
        Array.Copy(b, 0, result, a.Length, b.Length);
        return result;
    }

    /// <summary>
    /// A new array with the value in front of the data.
    /// </summary>
    public static byte[] ubu(byte[] data, byte value)
    {
        if (data == null)
        {
            return new byte[] { value };
        }
        byte[] result = new byte[data.Length + 1];
        result[0] = value;
        Array.Copy(data, 0, result, 1, data.Length);
        return result;
    }
}
