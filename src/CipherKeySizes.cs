/*
 * Builds, in its static constructor, a private case-insensitive table that maps decoded names to
 * key sizes of 128, 192 or 256 bits.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

internal sealed class CipherKeySizes
{
    private static readonly IDictionary<string, int> keySizes;

    static CipherKeySizes()
    {
        // OrdinalIgnoreCase makes lookups ignore letter case. Add throws if two decoded names
        // differ only in case, and that would fail type initialization.
        keySizes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        keySizes.Add(StringTable.Decode(2071118013), 128);
        keySizes.Add(StringTable.Decode(2071117993), 192);
        keySizes.Add(StringTable.Decode(2071117915), 256);
        keySizes.Add(StringTable.Decode(2071117909), 256);
        keySizes.Add(StringTable.Decode(2071117895), 256);
        keySizes.Add(StringTable.Decode(2071042939), 192);
        keySizes.Add(StringTable.Decode(2071042921), 256);
    }
}
