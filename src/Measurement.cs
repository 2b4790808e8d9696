using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal abstract class Measurement
{
    public abstract double Value { get; }
}
