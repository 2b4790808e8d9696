#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class PayloadBlock : ebf
{
    public PayloadBlock(CodecProfile profile, byte[] payload) : base(false, profile)
    {
        Payload = ArrayHelper.bkyb(payload);
    }

    internal byte[] Payload;
}
