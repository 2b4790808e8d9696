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

internal sealed class ByteRangeReader : AdapterBase
{
    public ByteRangeReader(byte[] data, int hsize, ProviderWrapper conversion)
    {
        this.data = DefaultProvider.nzj(data);
        this.headerSize = NumberWrapper.zvd(hsize);
        // This overload has no per-entry size, unlike the one taking eiph.
        this.entrySize = null;
        // A null conversion falls back to the shared DefaultConversion.
        this.conversion = (conversion ?? ByteRangeReader.DefaultConversion);
    }

    public ByteRangeReader(byte[] data, int hsize, int eiph, ProviderWrapper conversion)
    {
        this.data = DefaultProvider.nzj(data);
        this.headerSize = NumberWrapper.zvd(hsize);
        this.entrySize = NumberWrapper.zvd(eiph);
        this.conversion = (conversion ?? ByteRangeReader.DefaultConversion);
    }

    public static readonly ProviderWrapper DefaultConversion = new ProviderWrapper(ConstantTypes.ria, NullValues.jzq);

    private readonly DataSource2 data;

    private readonly NumberWrapper headerSize;

    private readonly NumberWrapper entrySize;

    private readonly ProviderWrapper conversion;
}
