using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class Chunk2
{
    public uint offset;
    public uint size;
    public Stream data;
}
