using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal sealed class ByteCollector : fje
{
    public ByteCollector()
    {
        // The buffer holds 32 bytes, and count tracks how many of them are in use.
        this.buffer = new byte[32];
        this.count = 0;
    }

    private readonly byte[] buffer;

    private int count;
}
