using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed partial class RoundedBlock : AdapterBase
{
    private readonly DataSource2 source;

    private readonly int size;

    public RoundedBlock(byte[] data, int size)
    {
        source = DefaultProvider.Wrap(data);
        // Only the rounded size is kept; the size the caller passed is not stored.
        this.size = RoundSize(size);
    }
}
