using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class ByteToText : ChangeTracker
{
    public override string ToString()
    {
        byte[] bytes = GetBytes();
        string prefix = StringTable.Get(2071146134);
        // The first byte becomes an int in 0..255 before formatting; a byte 0xAB formats from 171.
        // An empty array throws IndexOutOfRangeException here.
        int first = bytes[0] & 255;
        return prefix + first.ToString(StringTable.Get(2071170417));
    }
}
