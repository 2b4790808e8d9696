using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using App.Charting;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

internal sealed class TaggedPayload2 : VersionedItem
{
    internal TaggedPayload2(int lineNumber, int columnNumber, byte[] values, byte initialByte) : base(lineNumber, columnNumber)
    {
        this.values = values;
        this.initialByte = initialByte;
    }

    private readonly byte[] values;

    private readonly byte initialByte;
}
