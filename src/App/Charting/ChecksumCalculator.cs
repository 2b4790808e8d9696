using System;
using System.Buffers.Binary;

namespace App.Charting
{
    /// <summary>
    /// The checksum of logged data: the sum of its big-endian 64-bit words, big-endian.
    /// </summary>
    public static class ChecksumCalculator
    {
        public static byte[] Compute(byte[] data, uint length)
        {
            ulong sum = 0;
            for (int i = 0; i + 8 <= length; i += 8)
            {
                sum += BinaryPrimitives.ReadUInt64BigEndian(data.AsSpan(i, 8));
            }
            byte[] result = new byte[8];
            BinaryPrimitives.WriteUInt64BigEndian(result, sum);
            return result;
        }
    }
}
