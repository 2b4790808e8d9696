using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class LongArrayAccessor : Accessor
{
    private Array array;
    private long index;

    public override object Read()
    {
        return array.GetValue(index);
    }

    public override void Write(object value)
    {
        array.SetValue(value, index);
    }

    /// <summary>The same element of the same array.</summary>
    public override bool Matches(Accessor other)
    {
        return other is LongArrayAccessor accessor && accessor.array == array && accessor.index == index;
    }
}
