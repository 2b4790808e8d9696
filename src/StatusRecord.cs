#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class StatusRecord : ProtocolElement
{
    internal StatusRecord()
    {
    }

    internal StatusRecord(int ordinal) : base(ordinal)
    {
    }

    private ushort identifier;

    private byte level = byte.MaxValue;

    private bsw detail;
}
