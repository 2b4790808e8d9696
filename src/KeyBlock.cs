#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class KeyBlock : ecf
{
    public KeyBlock(ResourceKind kind, byte[] secret) : base(false, kind)
    {
        material = ArrayHelper.bkyb(secret);
    }

    private readonly byte[] material;
}
