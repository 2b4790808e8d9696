using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// capacity is kept separately from buffer, and length from position. The four fields are declared
/// independently.
/// </summary>
internal sealed class Buffer2 : BufferBase
{
    private int capacity;
    private byte[] buffer;
    private long position;
    private int length;
}
