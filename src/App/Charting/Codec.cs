using System.Linq;

namespace App.Charting
{
    /// <summary>
    /// Bit-level decoding of ECU responses: bytes to bits, bits to numbers and to the letters and
    /// digits of a diagnostic trouble code.
    /// </summary>
    public static class Codec
    {
        private static readonly string[] Systems = { "P", "C", "B", "U" };

        /// <summary>
        /// The bits of the bytes, most significant bit of the first byte first.
        /// </summary>
        public static int[] rem(byte[] bytes)
        {
            return bytes.SelectMany(b => Enumerable.Range(0, 8).Select(i => (b >> (7 - i)) & 1)).ToArray();
        }

        /// <summary>
        /// The number the bits spell, most significant bit first.
        /// </summary>
        public static int rem(int[] bits)
        {
            return bits.Aggregate(0, (value, bit) => (value << 1) | (bit & 1));
        }

        /// <summary>
        /// The number the bits spell, least significant bit first.
        /// </summary>
        public static int ren(int[] bits)
        {
            int value = 0;
            for (int i = 0; i < bits.Length; i++)
            {
                value |= (bits[i] & 1) << i;
            }
            return value;
        }

        /// <summary>
        /// The system letter of a trouble code from its first two bits: P, C, B or U.
        /// </summary>
        public static string bkqc(int[] bits)
        {
            return Systems[rem(bits) & 3];
        }

        /// <summary>
        /// A hexadecimal digit from four bits.
        /// </summary>
        public static string bkqd(int[] bits)
        {
            return (rem(bits) & 0xF).ToString("X");
        }

        /// <summary>
        /// The header byte of a trigger-scope record as a number whose bits the decoder reads.
        /// </summary>
        public static int DecodeHeader(byte header)
        {
            return header;
        }
    }
}
