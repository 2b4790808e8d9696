#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal static class EmptyArrays<T0>
{
    public static readonly T0[] Empty = System.Array.Empty<T0>();
}
