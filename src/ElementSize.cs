using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
/// Each value equals the element's width in bytes. For example, 3 DWORD elements take 3 × 4 = 12
/// bytes.
/// </summary>
public enum ElementSize : byte
{
    BYTE = 1,
    WORD = 2,
    DWORD = 4,
    DLONG = 8,
}
