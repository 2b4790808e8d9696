using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// bitBuffer holds pending bits and bitCount tracks how many of them are valid.
/// </summary>
internal sealed class BufferState
{
    private byte[] buffer;
    private uint position;
    private Stream stream;
    private uint bitBuffer;
    private uint bitCount;
    public uint flags;
}
