using System;
using System.Runtime.CompilerServices;
using System.Text;

internal static class Providers2
{
    private static class Holder
    {
        public static Func<byte[]> factory;
    }

    /// <summary>
    /// One pair for each live string; the table holds its strings weakly.
    /// </summary>
    private static readonly ConditionalWeakTable<string, WeakPair> Pairs = new ConditionalWeakTable<string, WeakPair>();

    /// <summary>
    /// The weak pair of the string, shared by every handle to the same string.
    /// </summary>
    public static WeakPair Get(string value)
    {
        return Pairs.GetValue(value, key => new WeakPair { left = new WeakReference(key), right = new WeakReference(key, trackResurrection: true) });
    }

    /// <summary>
    /// The sealed copy of a string that is being released: its UTF-16 bytes.
    /// </summary>
    public static byte[] bmun(string key)
    {
        return Encoding.Unicode.GetBytes(key);
    }

    /// <summary>
    /// Drops the released string's pair.
    /// </summary>
    public static void bmuo(string key)
    {
        Pairs.Remove(key);
    }
}
