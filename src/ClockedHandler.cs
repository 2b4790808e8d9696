#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class ClockedHandler : KeyBase
{
    public ClockedHandler(KeyBuffer buffer, ModeOption mode) : base(buffer, 1)
    {
        this.mode = mode;
    }

    private readonly ModeOption mode;
}
