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

    /// <summary>
    /// The fields of SEQUENCE { salt OCTET STRING, iterationCount INTEGER, keyLength INTEGER
    /// OPTIONAL, prf AlgorithmIdentifier DEFAULT DefaultConversion }.
    /// </summary>
    private ByteRangeReader(BaseWrapper2 sequence)
    {
        data = DataSource2.GetInstance(sequence[0]);
        headerSize = NumberWrapper.GetInstance(sequence[1]);
        int position = 2;
        if (sequence.Count > position && sequence[position].GetKey() is NumberWrapper)
        {
            entrySize = NumberWrapper.GetInstance(sequence[position]);
            position++;
        }
        conversion = sequence.Count > position ? ProviderWrapper.GetInstance(sequence[position]) : DefaultConversion;
    }

    /// <summary>
    /// A ByteRangeReader, or the sequence it is written as.
    /// </summary>
    public static ByteRangeReader abns(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case ByteRangeReader reader:
                return reader;
        }
        return new ByteRangeReader(BaseWrapper2.GetInstance(obj));
    }

    /// <summary>The salt.</summary>
    public byte[] abns() => data.GetBytes();

    /// <summary>The iteration count.</summary>
    public Org.BouncyCastle.Math.BigInteger blwn() => headerSize.Value;
}
