using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
/// Backed by int, unlike the byte-backed enums above. Values 0 to 10 are contiguous.
/// </summary>
public enum A2LDataType : int
{
    UBYTE = 0,
    SBYTE = 1,
    UWORD = 2,
    SWORD = 3,
    ULONG = 4,
    SLONG = 5,
    FLOAT32_IEEE = 6,
    A_UINT64 = 7,
    SignedInt64 = 8,
    FLOAT64_IEEE = 9,
    /// <summary>
    /// BITFIELD (10) is the last value. Any type added after it should take 11 so that stored ints
    /// stay valid.
    /// </summary>
    BITFIELD = 10,
}
