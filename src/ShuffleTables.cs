using System.Collections.Generic;

internal sealed class ShuffleTables : ChaCha20Engine
{
    /// <summary>
    /// Byte-shuffle masks that act on each 32-bit lane. Rotate16 takes the source bytes in order
    /// 2,3,0,1, which rotates each little-endian word left by 16 bits.
    /// </summary>
    private static readonly System.Runtime.Intrinsics.Vector128<byte> Rotate16 = System.Runtime.Intrinsics.Vector128.Create((byte)2, 3, 0, 1, 6, 7, 4, 5, 10, 11, 8, 9, 14, 15, 12, 13);
    /// <summary>
    /// Rotate8 takes the source bytes in order 3,0,1,2, which rotates each little-endian word left
    /// by 8 bits.
    /// </summary>
    private static readonly System.Runtime.Intrinsics.Vector128<byte> Rotate8 = System.Runtime.Intrinsics.Vector128.Create((byte)3, 0, 1, 2, 7, 4, 5, 6, 11, 8, 9, 10, 15, 12, 13, 14);
}
