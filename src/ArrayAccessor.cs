using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class ArrayAccessor : Accessor
{
    private Array array;
    private int[] indices;

    public override object Read()
    {
        return array.GetValue(indices);
    }

    public override void Write(object value)
    {
        array.SetValue(value, indices);
    }

    /// <summary>The same element of the same array.</summary>
    public override bool Matches(Accessor other)
    {
        return other is ArrayAccessor accessor && accessor.array == array && System.Linq.Enumerable.SequenceEqual(accessor.indices, indices);
    }
}
