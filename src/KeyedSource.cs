using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class KeyedSource : KeyedSourceBase
{
    private readonly IByteStream stream;

    private readonly DataNode node;

    public KeyedSource(IByteStream stream, DataNode node)
    {
        this.stream = stream;
        this.node = node;
    }
}
