#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class ChunkedPayload
{
    internal ChunkedPayload(byte[] header, byte[][] chunks)
    {
        this.header = header;
        this.chunks = chunks;
    }

    internal byte[] header;

    internal byte[][] chunks;
}
