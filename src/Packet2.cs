using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class Packet2
{
    private readonly short code;

    private readonly byte[] data;

    public Packet2(short code, byte[] data)
    {
        // The code is checked before data, so an invalid code is reported even when data is also
        // null.
        if (!CodecTables.IsValidCode(code))
        {
            throw new System.ArgumentException(StringTable.Get(2070977630), StringTable.Get(2070977658));
        }
        if (data == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2070977649));
        }
        // Empty data is rejected before the length table is consulted. After that, only lengths
        // the table accepts pass.
        if (data.Length < 1 || !CodecTables.IsValidLength(data.Length))
        {
            throw new System.ArgumentException(StringTable.Get(2070977644), StringTable.Get(2070977543));
        }
        this.code = code;
        // The array is stored without a copy, so the caller must not modify it afterwards.
        this.data = data;
    }
}
