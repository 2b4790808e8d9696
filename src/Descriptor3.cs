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
}
