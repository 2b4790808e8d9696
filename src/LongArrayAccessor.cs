using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class LongArrayAccessor : Accessor
{
    private Array array;
    private long index;
}
