/// <summary>
/// Fills two 256-entry tables on first use, LSB-first CRC-32 and CRC-16, where each entry is its
/// byte index after eight shift-and-XOR steps.
/// </summary>
internal static class CrcTables {
    private static readonly ushort[] crc16Table;
    private static readonly uint[] crc32Table;
    static CrcTables() {
        crc32Table = new uint[256];
        for (uint index = 0u; index < crc32Table.Length; index++) {
            uint value = index;
            for (int bit = 8; bit > 0; bit--) {
                if ((value & 1u) == 1u) {
                    // Index 128 shifts right seven times to reach 1, then XORs once, so entry 128
                    // is 3988292384.
                    value = value >> 1 ^ 3988292384u;
                } else {
                    value >>= 1;
                }
            }
            crc32Table[index] = value;
        }
        crc16Table = new ushort[256];
        for (ushort index = 0; index < crc16Table.Length; index++) {
            ushort value = 0;
            ushort data = index;
            for (byte bit = 0; bit < 8; bit++) {
                // The low bits of value and data are compared at each step, so for index 128 the
                // entry ends as 40961.
                if (((value ^ data) & 1) != 0) {
                    value = (ushort)(value >> 1 ^ 40961);
                } else {
                    value >>= 1;
                }
                data >>= 1;
            }
            crc16Table[index] = value;
        }
    }
}
