#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class KeyedReader : fgq
{
    internal KeyedReader(byte[] data, bhf source)
    {
        code = new CodeBase(data);
        this.source = source;
    }

    private readonly CodeBase code;

    private readonly bhf source;
}
