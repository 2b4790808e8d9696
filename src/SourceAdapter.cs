#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class SourceAdapter : fib
{
    public SourceAdapter(eur handler)
    {
        this.handler = handler ?? throw new ArgumentNullException(StringTable.vqk(2071096837));
    }

    private readonly eur handler;
}
