using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal class SizedContainer
{
    public SizedContainer()
    {
    }

    internal SizedContainer(int capacity)
    {
        // The capacity must be at least 1. The parameterless constructor skips this check and
        // leaves capacity at 0.
        if (capacity < 1)
        {
            throw new ArgumentException("aozp", "hwnd");
        }
        this.capacity = capacity;
    }

    protected internal KeyBuffer context;

    protected internal int slotCount;

    private bool enabled = true;

    private int capacity;
}
