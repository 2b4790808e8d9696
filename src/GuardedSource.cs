#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class GuardedSource : IStreamProcessor
{
    public GuardedSource(IByteStream stream)
    {
        this.stream = stream ?? throw new ArgumentNullException(StringTable.vqk(2071095187));
    }

    private readonly IByteStream stream;

    private fgl current;
}
