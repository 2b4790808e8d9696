using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class FileHeader
{
    private byte type;
    private uint flags;
    public ulong fileSize;
    public uint version;
    private long start;
    private Stream stream;
}
