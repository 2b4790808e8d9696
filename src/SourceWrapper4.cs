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

internal sealed class SourceWrapper4 : AdapterBase, ICertificateStore
{
    public SourceWrapper4(DataSource2 seq)
    {
        // Both constructors reject null with ArgumentNullException, so source is never null.
        this.source = (seq ?? throw new ArgumentNullException(StringTable.vqk(2071145149)));
    }

    public SourceWrapper4(Grammar tagged)
    {
        this.source = (tagged ?? throw new ArgumentNullException(StringTable.vqk(2071145128)));
    }

    public Grammar Name
    {
        get
        {
            // A DataSource2 source has no name, and null is returned for it.
            if (this.source is DataSource2)
            {
                return null;
            }
            return Grammar.rxs(this.source);
        }
    }

    private readonly AdapterBase source;
}
