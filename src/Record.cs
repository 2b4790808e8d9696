using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class Record
{
    public byte[] data;
    public int offset;
    public int length;
    public DateTime timestamp;
}
