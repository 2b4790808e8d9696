using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal abstract class Expression2
{
    public abstract double Value { get; }
    public abstract double Evaluate(string name, double value);
    public abstract bool IsDefined(string name);
}
