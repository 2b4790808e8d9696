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

internal sealed partial class IndexRange : IConfigurable
{
    internal IndexRange(int from, int to, IConfigurable func)
    {
        this.from = from;
        this.to = to;
        this.func = func;
        // The length is read once here. Later changes in func are not reflected, and a null func
        // throws.
        this.length = func.GetLength();
    }

    private readonly int from;

    private readonly int to;

    private readonly IConfigurable func;

    private readonly int length;

    /// <summary>Length of the whole tagged encoding: header and the wrapped element.</summary>
    public int GetLength() => LeaveOpenStream.GetEncodedLength(to, length);
}
