using System.Numerics;

/// <summary>
/// Bit counts and rotations on ints.
/// </summary>
internal static class BitMath
{
    /// <summary>
    /// Bits needed to hold the value: 32 less its leading zero bits.
    /// </summary>
    public static int aidl(int value)
    {
        return 32 - BitOperations.LeadingZeroCount((uint)value);
    }

    /// <summary>
    /// Zero bits below the lowest set bit (32 for zero).
    /// </summary>
    public static int aidp(int value)
    {
        return BitOperations.TrailingZeroCount(value);
    }

    public static int RotateLeft(int value, int distance)
    {
        return (int)BitOperations.RotateLeft((uint)value, distance);
    }
}
