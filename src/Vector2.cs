using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static partial class Vector2
{
    public partial struct Point
    {
        public Dimension dimension;
        public double x;
        public double y;
    }
}
