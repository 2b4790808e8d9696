using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class KeyPair2
{
    private readonly DataNode node;

    private readonly IPositionTracker tracker;

    public KeyPair2(SecureBuffer source)
    {
        // Node is read before tracker. The read order must match the order in the source, or the
        // casts throw InvalidCastException.
        node = (DataNode)source.ReadNext();
        tracker = (IPositionTracker)source.ReadNext();
    }
}
