using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal abstract class Descriptor3
{
    public struct Entry
    {
        public uint flags;
    }

    /// <summary>
    /// The LZMA coder's state: which of its 12 states the last literals, matches and repeats led to.
    /// </summary>
    public struct fqc
    {
        public uint index;
    }
}
