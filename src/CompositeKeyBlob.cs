/*
 * Builds one byte array of key material, either from a single array or by joining five arrays end
 * to end in argument order. For example, parts of 2, 3, 0, 1 and 4 bytes give 10 bytes.
 */
using System;

internal sealed class CompositeKeyBlob : ReadingHolder
{
    internal readonly byte[] Material;

    public CompositeKeyBlob(CipherParams parameters, byte[] material) : base(true, parameters)
    {
        Material = ArrayHelper.Clone(material);
    }

    public CompositeKeyBlob(CipherParams parameters, byte[] first, byte[] second, byte[] third, byte[] fourth, byte[] fifth) : base(true, parameters)
    {
        // A null part throws NullReferenceException when its length is read.
        byte[][] parts = { first, second, third, fourth, fifth };
        int total = 0;
        foreach (byte[] part in parts)
        {
            total += part.Length;
        }

        // The total length is summed in a first pass so the array is allocated only once, then
        // each part is copied at a running offset.
        Material = new byte[total];
        int offset = 0;
        foreach (byte[] part in parts)
        {
            Array.Copy(part, 0, Material, offset, part.Length);
            offset += part.Length;
        }
    }
}
