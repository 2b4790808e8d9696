using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class ArrayAccessor : Accessor
{
    private Array array;
    private int[] indices;
}
