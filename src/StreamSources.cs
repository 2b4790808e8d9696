using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class StreamSources : IStreamSource
{
    public static IStreamSource defaultSource;

    public Stream Open(DtcOrigin origin)
    {
        return defaultSource?.Open(origin);
    }
}
