using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal struct Bounds
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}
