/// <summary>Bit rotation of 32-bit values.</summary>
internal static class BitMath
{
    public static int RotateLeft(int value, int distance) => (int)System.Numerics.BitOperations.RotateLeft((uint)value, distance);
}
