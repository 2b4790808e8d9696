using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static partial class Geometry2
{
    public partial struct Point
    {
        public Orientation orientation;
        public double x;
        public double y;
        public double z;
    }
}
