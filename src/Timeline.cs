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

internal sealed class CustomerRecord
{
    public CustomerRecord()
    {
    }

    private Guid id;

    private short status;

    private string name;

    private bool isActive;

    private string code;

    private string company;

    private string contact;

    private string email;

    private string phone;

    private string street;

    private string city;

    private string country;

    private DateTimeOffset created;

    private DateTimeOffset modified;

    private DateTimeOffset? deleted;

    /// <summary>
    /// All collections start as empty lists rather than null.
    /// </summary>
    private ICollection<PayloadBox> payloads = new List<PayloadBox>();

    private ICollection<Measurement2> measurements = new List<Measurement2>();

    private ICollection<Notice> notices = new List<Notice>();

    private ICollection<aje> entries = new List<aje>();

    private ICollection<ValueHolder> values = new List<ValueHolder>();

    private ICollection<GeoPoint> locations = new List<GeoPoint>();

    private ICollection<Header> headers = new List<Header>();
}

public static partial class EnumDescriptions
{
}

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

internal sealed class BinaryCurveOne : PrimeCurveBase
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new PrimeFieldElement2(x);

    public BinaryCurveOne() : base(BinaryCurveOne.FieldOrder, true)
    {
        this.Multiplier = new ggq(this, null, null);
        this.rfq = base.__na5ce1072bb59b885a3cb9a33(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071149442))));
        this.rfr = base.__na5ce1072bb59b885a3cb9a33(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071149405))));
        this.rfs = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071149420)));
        this.rft = Org.BouncyCastle.Math.BigInteger.bhjw;
        this.rfu = 2;
    }

    protected readonly ggq Multiplier;

    public static readonly Org.BouncyCastle.Math.BigInteger FieldOrder = PrimeFieldElement2.Modulus;

    private static readonly CurvePoint[] UnitElements = new CurvePoint[]
    {
        new PrimeFieldElement2(Org.BouncyCastle.Math.BigInteger.bhjw)
    };

    private sealed class LookupTable : MultiplierBase
    {
        internal LookupTable(BinaryCurveOne @this, uint[] x1, int x1Base)
        {
            this.curve = @this;
            this.table = x1;
            this.size = x1Base;
        }

        private readonly BinaryCurveOne curve;

        private readonly uint[] table;

        private readonly int size;
    }
}

public sealed partial class BitList : INotifyPropertyChanged
{
    public BitList(List<BitItem> x)
    {
        // The incoming list is copied, so later changes to x are not seen by Bits.
        this.Bits = new ObservableCollection<BitItem>(x);
    }

    public ObservableCollection<BitItem> Bits
    {
        get
        {
            return this.bits;
        }
        set
        {
            // Replacing the whole collection raises PropertyChanged so bindings pick up the new
            // instance. Edits inside the collection are reported by the collection itself.
            this.bits = value;
            this.OnPropertyChanged(StringTable.vqk(2070961981));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private ObservableCollection<BitItem> bits;
}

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
}

internal static partial class ChannelNameMap
{
    static ChannelNameMap()
    {
        // Name lookups ignore case, while the reverse map uses the default equality of DataNode.
        ChannelNameMap.NameToIdentifier = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
        ChannelNameMap.IdentifierToName = new Dictionary<DataNode, string>();
        ChannelNameMap.Register(StringTable.vqk(2071065766), ObjectIdentifiers.Oid34);
        ChannelNameMap.Register(StringTable.vqk(2071065681), ObjectIdentifiers.Oid27);
        ChannelNameMap.Register(StringTable.vqk(2071065664), ObjectIdentifiers.Oid35);
        ChannelNameMap.Register(StringTable.vqk(2071065715), ObjectIdentifiers.Oid28);
        ChannelNameMap.Register(StringTable.vqk(2071065698), ObjectIdentifiers.Oid29);
        ChannelNameMap.Register(StringTable.vqk(2071065629), ObjectIdentifiers.Oid21);
        ChannelNameMap.Register(StringTable.vqk(2071065612), ObjectIdentifiers.Oid31);
        ChannelNameMap.Register(StringTable.vqk(2071065663), ObjectIdentifiers.Oid3);
        ChannelNameMap.Register(StringTable.vqk(2071065646), ObjectIdentifiers.Oid20);
        ChannelNameMap.Register(StringTable.vqk(2071066073), ObjectIdentifiers.Oid14);
        ChannelNameMap.Register(StringTable.vqk(2071066056), ObjectIdentifiers.Oid30);
        ChannelNameMap.Register(StringTable.vqk(2071066107), ObjectIdentifiers.Oid32);
    }

    private static readonly Dictionary<string, DataNode> NameToIdentifier;

    private static readonly Dictionary<DataNode, string> IdentifierToName;
}

public sealed partial class ChartData
{
    public ChartData()
    {
        this.Initialize();
    }

    public ChartData(string fileName)
    {
        WriteMode mode = WriteMode.None;
        // The extension check is case-insensitive. A name matching neither suffix leaves mode at
        // None and is rejected below, after Initialize has already run.
        if (fileName.ToLower().EndsWith(ResponseCacheTables.zeu(521203546)))
        {
            mode = WriteMode.PlainText;
        }
        else if (fileName.ToLower().EndsWith(ResponseCacheTables.zeu(839795003)))
        {
            mode = WriteMode.Archive;
        }
        this.Initialize();

        string[] lines;
        if (mode == WriteMode.PlainText)
        {
            lines = File.ReadAllLines(fileName);
        }
        else if (mode == WriteMode.Archive)
        {
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (GZipInputStream gzip = new GZipInputStream(file))
            {
                TarInputStream tar = new TarInputStream(gzip);
                TarEntry entry = tar.GetNextEntry();
                // Only the first tar entry is read, and it must end with the expected suffix. Any
                // later entries are ignored.
                if (entry == null || !entry.Name.EndsWith(ResponseCacheTables.zeu(530773526)))
                {
                    throw new Exception(ResponseCacheTables.zeu(619857459));
                }
                using (MemoryStream buffer = new MemoryStream())
                {
                    tar.CopyEntryContents(buffer);
                    // The entry is decoded as ASCII and split with a regex, so lines from the
                    // archive and from the plain-text path can end differently.
                    lines = Regex.Split(Encoding.ASCII.GetString(buffer.ToArray()), ResponseCacheTables.zeu(1281113407));
                }
                tar.Close();
            }
            this.AddSourceFile(fileName);
        }
        else
        {
            throw new Exception(ResponseCacheTables.zeu(1553621999));
        }

        int index = 0;
        while (index < lines.Length && !lines[index].StartsWith(ResponseCacheTables.zeu(58640600)))
        {
            index++;
        }
        if (index >= lines.Length)
        {
            throw new Exception();
        }

        // The header is the line after the marker. Trim drops trailing commas so a trailing comma
        // yields no empty channel name. For example, "T,A,B," gives ["T","A","B"]: the first field
        // must equal the fixed label, and A and B become channels 0 and 1.
        string[] header = lines[index + 1].Trim(',').Split(',');
        if (header[0] != StringTable.vqk(2070992035))
        {
            ErrorLog.LogHub.__nbc6c45f48a5b431f81982298(ResponseCacheTables.zeu(1188569926));
            throw new Exception();
        }
        this.ChannelNames = new string[header.Length - 1];
        this.ChannelIndex = new Dictionary<string, int>();
        for (int i = 0; i < this.ChannelNames.Length; i++)
        {
            this.ChannelNames[i] = header[i + 1];
            // A repeated channel name aborts the load. ChannelIndex uses the default comparer, so
            // names differing only in case are kept as separate channels.
            if (this.ChannelIndex.ContainsKey(this.ChannelNames[i]))
            {
                ErrorLog.LogHub.__nbc6c45f48a5b431f81982298(ResponseCacheTables.zeu(1565061723));
                throw new Exception();
            }
            this.ChannelIndex.Add(this.ChannelNames[i], i);
        }

        // This search resumes at the header marker line, so the data marker must appear after it.
        // The increment below skips the marker line itself.
        while (index < lines.Length && !lines[index].StartsWith(ResponseCacheTables.zeu(2104202310)))
        {
            index++;
        }
        if (index >= lines.Length)
        {
            throw new Exception();
        }
        index++;

        for (; index < lines.Length; index++)
        {
            if (string.IsNullOrEmpty(lines[index]))
            {
                continue;
            }
            SignalData sample = new SignalData();
            // Each data row needs at least ChannelNames.Length + 1 comma-separated fields. The
            // first field is parsed with the current culture.
            string[] values = lines[index].Split(',');
            sample.bbec = double.Parse(values[0]);
            sample.bbee = new double[this.ChannelNames.Length];
            sample.bbef = new bool[this.ChannelNames.Length];
            for (int column = 0; column < this.ChannelNames.Length; column++)
            {
                // This token is stored as NaN and counts as a real sample, so it is not
                // gap-filled. Any interpolation that uses it as an endpoint also yields NaN.
                if (values[column + 1] == StringTable.vqk(2070991964))
                {
                    sample.bbee[column] = double.NaN;
                }
                else if (!double.TryParse(values[column + 1], out sample.bbee[column]))
                {
                    // A failed TryParse leaves 0 in the slot and flags the cell. The pass below
                    // overwrites flagged cells only when a valid sample lies on both sides.
                    sample.bbef[column] = true;
                }
            }
            this.AddSample(sample);
        }

        // Interpolation defaults to on. When a tune is loaded and the channel's mode is TAB_VERB,
        // it is forced off and that choice is written back to the channel settings and the logging
        // channel. Otherwise the logging channel's own flag decides.
        for (int channel = 0; channel < this.ChannelNames.Length; channel++)
        {
            int previous = -1;
            bool interpolate = true;
            LoggingChannel loggingChannel = MainWindow2.GetLayout().loggingChannelManager.oeb(this.ChannelNames[channel]);
            if (MainWindow2.GetTune() != null)
            {
                MeasurementInfo info = MainWindow2.GetTune().blrf(this.ChannelNames[channel]);
                if (info != null && info.biqo.biuf == InterpolationMode.TAB_VERB)
                {
                    ChannelSettingsControl.SetInterpolateForChannel(this.ChannelNames[channel], false);
                    if (loggingChannel != null)
                    {
                        loggingChannel.interpolateChannel = false;
                    }
                    interpolate = false;
                }
                else if (loggingChannel != null)
                {
                    interpolate = loggingChannel.interpolateChannel;
                }
            }
            else if (loggingChannel != null)
            {
                interpolate = loggingChannel.interpolateChannel;
            }

            // Gap filling is linear on the first column. With previous at t=1.0, v=10, current at
            // t=3.0, v=20, and a gap row at t=2.0, the weight is 0.5 and the value is 15. Flagged
            // rows before the first valid sample or after the last keep 0.
            for (int row = 0; row < this.samples.Count; row++)
            {
                SignalData current = this.samples[row];
                if (current.bbef[channel])
                {
                    continue;
                }
                if (previous >= 0)
                {
                    for (int gap = previous + 1; gap < row; gap++)
                    {
                        double weight;
                        // When interpolation is off, or both endpoints share the same first-column
                        // value, the weight is 0. The gap then holds the previous value as a step
                        // and the division by zero is avoided.
                        if (interpolate && current.bbec != this.samples[previous].bbec)
                        {
                            weight = (this.samples[gap].bbec - this.samples[previous].bbec) / (current.bbec - this.samples[previous].bbec);
                        }
                        else
                        {
                            weight = 0d;
                        }
                        this.samples[gap].bbee[channel] = this.samples[previous].bbee[channel] * (1d - weight) + this.samples[row].bbee[channel] * weight;
                    }
                }
                previous = row;
            }
        }

        this.FinishLoading();
        // This needs at least one sample. An empty data section makes this index throw.
        this.Duration = this.samples[this.samples.Count - 1].bbec;
    }

    public string LogFileName
    {
        get
        {
            return this.GetLogFileName();
        }
    }

    public static double[] TimeScales;

    public double Duration;

    private string name = ResponseCacheTables.zeu(1472240372);

    private List<SignalData> samples = new List<SignalData>();

    private List<CalibrationData> calibrations = new List<CalibrationData>();

    public string[] ChannelNames = new string[0];

    public VirtualMeasurement[] VirtualMeasurements = new VirtualMeasurement[0];

    public Dictionary<string, int> ChannelIndex = new Dictionary<string, int>();

    public Dictionary<string, int> VirtualIndex = new Dictionary<string, int>();

    public object SyncRoot = new object();

    /// <summary>
    /// TimeScales must be assigned before any ChartData is constructed, because this initializer
    /// reads its Length.
    /// </summary>
    private List<CalibrationData>[] calibrationBuckets = new List<CalibrationData>[ChartData.TimeScales.Length];
}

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

public static class UnitConverter2
{
    public static IDisplayable RootKey = KindTime.Defaults;

    public static Dictionary<IDisplayable, HashSet<IDisplayable>> Neighbors;

    public static List<ValueTuple<IDisplayable, IDisplayable>> Edges;
}

internal abstract class UnitConstants
{
    public static readonly DataNode PrimaryType = ConstantTypes.rja;

    public static readonly DataNode SecondaryType = ConstantTypes.rkz;
}

internal static partial class TimerNative
{
    [LibraryImport("winmm.dll", EntryPoint = "timeBeginPeriod")]
    public static partial uint TimeBeginPeriod(uint period);

    [LibraryImport("winmm.dll", EntryPoint = "timeGetTime")]
    private static partial uint TimeGetTime();

    static TimerNative()
    {
        // This runs once, before the first use of TimerNative, so the resolution request precedes
        // any timing call.
        TimerNative.SetTimerResolution(1U);
    }

    private static DateTime startTime;

    private static uint startTicks;

    public static string ProductName;

    public static string ProductVersion;
}

internal sealed class BinaryCurveTwo : PrimeCurveBase
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new ScalarFieldElement(x);

    public BinaryCurveTwo() : base(BinaryCurveTwo.FieldOrder, true)
    {
        this.Multiplier = new gfm(this, null, null);
        this.rfq = base.__na5ce1072bb59b885a3cb9a33(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071191097))));
        this.rfr = base.__na5ce1072bb59b885a3cb9a33(new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071191536))));
        this.rfs = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071191467)));
        this.rft = Org.BouncyCastle.Math.BigInteger.bhjw;
        this.rfu = 2;
    }

    protected readonly gfm Multiplier;

    public static readonly Org.BouncyCastle.Math.BigInteger FieldOrder = ScalarFieldElement.Modulus;

    private static readonly CurvePoint[] UnitElements = new CurvePoint[]
    {
        new ScalarFieldElement(Org.BouncyCastle.Math.BigInteger.bhjw)
    };

    private sealed class LookupTableTwo : MultiplierBase
    {
        internal LookupTableTwo(BinaryCurveTwo @this, uint[] x1, int x1Base)
        {
            this.curve = @this;
            this.table = x1;
            this.size = x1Base;
        }

        private readonly BinaryCurveTwo curve;

        private readonly uint[] table;

        private readonly int size;
    }
}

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
