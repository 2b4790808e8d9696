using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal struct Size2
{
    public int width;
    public int height;
}
