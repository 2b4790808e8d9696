#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal static class AesSupport
{
    internal static bool IsEnabled
    {
        get { return Aes.IsSupported; }
    }
}
