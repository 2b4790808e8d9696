/// <summary>
/// Builds the 256-entry table for table-driven reflected CRC-32 once, in the static constructor.
/// Each entry is its byte index shifted right eight times, XORed with the polynomial whenever the
/// dropped bit was 1. Each instance starts its running value at all ones.
/// </summary>
internal sealed class Crc32Calculator
{
    public static readonly uint[] crcTable;

    static Crc32Calculator()
    {
        crcTable = new uint[256];
        for (uint index = 0u; index < 256u; index++)
        {
            uint value = index;
            for (int bit = 0; bit < 8; bit++)
            {
                if ((value & 1u) != 0u)
                {
                    value = value >> 1 ^ 0xEDB88320u;
                }
                else
                {
                    value >>= 1;
                }
            }
            crcTable[index] = value;
        }
    }

    private uint crc = 0xFFFFFFFFu;

    public Crc32Calculator()
    {
    }
}
