using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class Int32Buffer : TableCipherBase
{
    public int GetBlockSize() => 8;
    private int[] values;
}
