using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// Read, Write and Matches are abstract, so every accessor must define all three. The stored Type
/// is private to this base.
/// </summary>
internal abstract class Accessor : NodeBase
{
    private Type type;
    public abstract object Read();
    public abstract void Write(object value);
    public abstract bool Matches(Accessor other);
}
