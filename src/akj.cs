#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class BufferTable
{
    internal BufferTable(BlockConfig config)
    {
        Buffers = new byte[config.LaneCount][];
        for (var i = 0; i < config.LaneCount; i++)
        {
            Buffers[i] = new byte[config.KeyOffset];
        }

        Cursor = 0;
        LastIndex = -1;
    }

    internal byte[][] Buffers;

    internal int Cursor;

    internal int LastIndex;
}

internal sealed class GuardedSource : IStreamProcessor
{
    public GuardedSource(IByteStream stream)
    {
        this.stream = stream ?? throw new ArgumentNullException(StringTable.vqk(2071095187));
    }

    private readonly IByteStream stream;

    private fgl current;
}

internal abstract partial class TaggedResourceSet : ICloneable
{
    public abstract object Clone();

    protected abstract void ApplyText(string text);

    protected TaggedResourceSet(string name, ebl options)
    {
        niw(name);
        // The options are cloned so that later changes by the caller do not affect this set. Null
        // gets a fresh default instance.
        niw(options != null ? (ebl)options.Clone() : new ebl());
    }

    private string label;

    private bool isModified;

    private readonly HashSet<Characteristic2> characteristics = new HashSet<Characteristic2>();

    private object tag;

    private ebl settings;

    protected static readonly char[] Separators = new char[]
    {
        '\t',
        ' '
    };

    protected internal sealed class Segment
    {
        internal Segment(uint offset, byte[] data)
        {
            Offset = offset;
            Data = data;
        }

        internal uint Offset;

        internal byte[] Data;
    }

    public object Tag
    {
        get
        {
            var result = tag;
            return result;
        }
        set { tag = value; }
    }

    public void Dispose()
    {
        foreach (cwi node in __n6f6eec1488405062c848c493())
        {
            node.Dispose();
        }

        __n6f6eec1488405062c848c493().Clear();
        bkdw().Clear();
        Tag = null;
    }

    public override string ToString()
    {
        if (bkdw().Count != 0)
        {
            return string.Format(StringTable.vqk(2071422322), bkdw().Count, __n6f6eec1488405062c848c493().ToString());
        }

        return __n6f6eec1488405062c848c493().ToString();
    }
}

internal sealed class KeyedReader : fgq
{
    internal KeyedReader(byte[] data, bhf source)
    {
        code = new CodeBase(data);
        this.source = source;
    }

    private readonly CodeBase code;

    private readonly bhf source;
}

internal sealed class PayloadBlock : ebf
{
    public PayloadBlock(CodecProfile profile, byte[] payload) : base(false, profile)
    {
        Payload = ArrayHelper.bkyb(payload);
    }

    internal byte[] Payload;
}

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

internal sealed partial class GroupParameters
{
    public GroupParameters(string curveName, Org.BouncyCastle.Math.BigInteger p, Org.BouncyCastle.Math.BigInteger[] g)
    {
        bsc.sda(curveName, StringTable.vqk(2071071673));
        bsc.sda(p, StringTable.vqk(2071074944));
        bsc.sda(g, StringTable.vqk(2071075000));
        this.curveName = curveName;
        prime = p;
        generators = njo(g);
    }

    private readonly string curveName;

    private readonly Org.BouncyCastle.Math.BigInteger prime;

    private readonly Org.BouncyCastle.Math.BigInteger[] generators;
}

internal sealed class KeyBlock : ecf
{
    public KeyBlock(ResourceKind kind, byte[] secret) : base(false, kind)
    {
        material = ArrayHelper.bkyb(secret);
    }

    private readonly byte[] material;
}

internal sealed class VersionedFile : IFileStore
{
    /// <summary>
    /// Opens or creates a versioned data file. A missing file with write false leaves Version at 0
    /// and nothing on disk. With write true a new file is created with a header and an empty item.
    /// CreateNew throws if another process creates the file in between.
    /// </summary>
    public VersionedFile(string path, bool write, byte version)
    {
        FilePath = path;
        if (!File.Exists(path))
        {
            if (write)
            {
                using var fileStream = File.Open(FilePath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
                using (var binaryWriter = new BinaryWriter(fileStream))
                {
                    Version = version;
                    // Header word: the low 24 bits are a fixed signature and the top byte is the
                    // version. For example version 4 gives 0x04000000 | 5525576.
                    var value = (uint)(5525576L | ((long)Version << 24));
                    binaryWriter.Write(value);
                    binaryWriter.Write(184595817u);
                    var item = new Item2();
                    item.bbkz(binaryWriter);
                    return;
                }
            }

            return;
        }

        using (var binaryReader = new BinaryReader(File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
        {
            // A file shorter than the 4-byte header cannot hold a signature, so it is rejected
            // before reading.
            if (binaryReader.BaseStream.Length < 4L)
            {
                throw new InvalidDataException();
            }

            var data = binaryReader.ReadUInt32();
            // Only the low 24 bits are compared, because the top byte carries the version.
            if ((data & 16777215u) != 5525576u)
            {
                throw new InvalidDataException();
            }

            Version = (byte)(data >> 24);
            // Only versions 1 to 4 are accepted. CurrentVersion is the upper bound.
            if (Version < 1 || Version > 4)
            {
                throw new InvalidDataException();
            }

            var item = bsj.sdo(binaryReader);
            bsj.sdo(binaryReader, item, null);
        }
    }

    public byte Version
    {
        get { return fileVersion; }
        private set { fileVersion = value; }
    }

    public readonly string FilePath;

    public static readonly byte CurrentVersion = 4;

    private byte fileVersion;
}

internal sealed class ClockedHandler : KeyBase
{
    public ClockedHandler(KeyBuffer buffer, ModeOption mode) : base(buffer, 1)
    {
        this.mode = mode;
    }

    private readonly ModeOption mode;
}

internal sealed class SourceSet
{
    public SourceSet(epb source)
    {
        this.holders = source.__nbd088d6354cfee778e48d940();
    }

    private readonly ContentInfoHolder[] holders;

    [Serializable]
    private sealed class ConverterHolder
    {
        public static readonly ConverterHolder Instance = new ConverterHolder();

        public static Converter<ContentInfoHolder, bsm> ConverterCache;
    }
}

internal readonly struct PressureUnit : IUnitSystem<PressureUnit>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Pascal;

    IUnitDescriptor<PressureUnit> IUnitSystem<PressureUnit>.GetUnit2() => Pascal;

    public string DisplayName
    {
        get { return TextTables.wfg(2087041536); }
    }

    public override string ToString()
    {
        var result = ((IUnitSystem<PressureUnit>)this).DisplayName;
        return result;
    }

    public static readonly Descriptor5<PressureUnit> Pascal = new Descriptor5<PressureUnit>(ShortCode.Pascal, TextTables.wfg(850179133), TextTables.wfg(1434465432));

    public static readonly Descriptor5<PressureUnit> Kilopascal = new Descriptor5<PressureUnit>(ShortCode.Kilopascal, mo.Kilo);

    public static readonly Descriptor5<PressureUnit> Megapascal = new Descriptor5<PressureUnit>(ShortCode.Megapascal, mo.Mega);

    /// <summary>
    /// Each non-SI unit carries its size in pascals and a precision count. For example 1 psi is
    /// 6894.757 Pa, and 1 bar is 100000 Pa.
    /// </summary>
    public static readonly Descriptor5<PressureUnit> InchesOfMercury = new Descriptor5<PressureUnit>(ShortCode.InchesOfMercury, TextTables.wfg(409773862), TextTables.wfg(1966214321), 3386.389, 4);

    public static readonly Descriptor5<PressureUnit> PoundsPerSquareInch = new Descriptor5<PressureUnit>(ShortCode.PoundsPerSquareInch, TextTables.wfg(2010581598), TextTables.wfg(1511511056), 6894.757, 4);

    public static readonly Descriptor5<PressureUnit> Bar = new Descriptor5<PressureUnit>(ShortCode.Bar, TextTables.wfg(600965144), TextTables.wfg(340522569), 100000.0, 5);

    public static readonly Descriptor5<PressureUnit> MillimetersOfMercury = new Descriptor5<PressureUnit>(ShortCode.MillimetersOfMercury, TextTables.wfg(1548889454), TextTables.wfg(1433029281), 133.322, 3);
}

internal static class EmptyArrays<T0>
{
    public static readonly T0[] Empty = System.Array.Empty<T0>();
}

internal sealed partial class SessionTicket : IEquatable<SessionTicket>
{
    protected SessionTicket(SessionTicket other)
    {
        this.offset = other.offset;
        this.data = other.data;
        this.version = other.version;
        this.sequence = other.sequence;
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder(StringTable.vqk(2071182354));
        stringBuilder.Append(StringTable.vqk(2071183339));
        if (this.__n26b25e53fedcc624bae15e9c(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    public static bool operator !=(SessionTicket left, SessionTicket right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Two nulls compare equal through ReferenceEquals, and a null left side against a non-null
    /// right side is unequal.
    /// </summary>
    public static bool operator ==(SessionTicket left, SessionTicket right)
    {
        if (ReferenceEquals(left, right))
        {
            return true;
        }

        if (!(left is null))
        {
            return left.Equals(right);
        }

        return false;
    }

    /// <summary>
    /// Combines the same fields that Equals compares, so equal tickets hash alike. The byte[] data
    /// field uses reference equality and reference hashing, not content.
    /// </summary>
    public override int GetHashCode()
    {
        return ((((EqualityComparer<Type>.Default.GetHashCode(this.bipy) * -1521134295 +
                   EqualityComparer<long?>.Default.GetHashCode(this.offset)) *
                  -1521134295 + EqualityComparer<byte[]>.Default.GetHashCode(this.data)) *
                 -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.version)) *
                -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.sequence));
    }

    public override bool Equals(object obj)
    {
        return this.Equals(obj as SessionTicket);
    }

    public bool Equals(SessionTicket other)
    {
        return ReferenceEquals(this, other) || (!(other is null) &&
                                                this.bipy == other.bipy &&
                                                EqualityComparer<long?>.Default.Equals(this.offset, other.offset) &&
                                                EqualityComparer<byte[]>.Default.Equals(this.data, other.data) &&
                                                EqualityComparer<string>.Default.Equals(this.version, other.version) &&
                                                EqualityComparer<string>.Default.Equals(this.sequence, other.sequence));
    }

    private readonly long? offset;

    private readonly byte[] data;

    private readonly string version;

    private readonly string sequence;
}

internal sealed class ChunkedPayload
{
    internal ChunkedPayload(byte[] header, byte[][] chunks)
    {
        this.header = header;
        this.chunks = chunks;
    }

    internal byte[] header;

    internal byte[][] chunks;
}

internal sealed partial class WideDigest : IByteStream, ICipher2
{
    public WideDigest(WideDigest other)
    {
        this.nlq(other);
    }

    /// <summary>
    /// Only 256, 384 and 512-bit digests are allowed. Larger sizes use 16 columns and 14 rounds,
    /// and 256 uses 8 and 10. The block size is columns × 8 bytes, so 64 or 128, and state[0] is
    /// seeded with that block size.
    /// </summary>
    public WideDigest(int bitLength)
    {
        switch (bitLength)
        {
            case 256:
            case 384:
            case 512:
                break;
            default:
                throw new System.ArgumentException(StringTable.vqk(2071095684));
        }

        digestSize = bitLength / 8;
        if (bitLength > 256)
        {
            columns = 16;
            rounds = 14;
        }
        else
        {
            columns = 8;
            rounds = 10;
        }

        blockSize = columns << 3;
        state = new ulong[columns];
        state[0] = (ulong)blockSize;
        tempState = new ulong[columns];
        workState = new ulong[columns];
        buffer = new byte[blockSize];
    }

    private int digestSize;

    private int blockSize;

    private int columns;

    private int rounds;

    private ulong[] state;

    private ulong[] tempState;

    private ulong[] workState;

    private ulong processedBlocks;

    private int bufferOffset;

    private byte[] buffer;

    private static readonly byte[] PermutationA;

    private static readonly byte[] PermutationB;

    private static readonly byte[] PermutationC;

    private static readonly byte[] PermutationD;
}

internal static class Ssse3Support
{
    internal static bool IsEnabled
    {
        get { return Ssse3.IsSupported; }
    }
}

/// <summary>
/// Keeps an in-memory entry list shared by the readers and can optionally mirror each entry to a
/// log file. The entries list guards the list, and this guards the writer, but Record touches the
/// writer while holding only the entries lock.
/// </summary>
internal abstract class EntryLog<T0> : IDisposable where T0 : TransportBase
{
    public abstract string LogFileName { get; }

    public bool IsOpen()
    {
        lock (this)
        {
            return writer != null;
        }
    }

    /// <summary>
    /// Returns every retained entry and moves the read mark to the end, so the next TakeNew returns
    /// only later entries.
    /// </summary>
    public T0[] TakeAll(out int idx)
    {
        lock (entries)
        {
            idx = readIndex = entries.Count;
            return entries.ToArray();
        }
    }

    public T0[] TakeNew(out int index)
    {
        lock (entries)
        {
            index = entries.Count;
            // Counts entries added since the last take. Record clamps readIndex to 0 after
            // trimming, so dropped entries are skipped rather than re-read.
            var num = (readIndex >= 0) ? (entries.Count - readIndex) : entries.Count;
            var array = new T0[num];
            entries.CopyTo(readIndex, array, 0, num);
            readIndex = entries.Count;
            return array;
        }
    }

    public void EnableLogging(bool enabled, string logDirPath)
    {
        lock (this)
        {
            // Re-enabling in the same directory, compared case-insensitively, keeps the open file
            // instead of truncating it with FileMode.Create.
            if (enabled && writer != null && logDirectory.Equals(logDirPath, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            else
            {
                if (writer != null)
                {
                    writer?.Dispose();
                    writer = null;
                }

                if (enabled)
                {
                    logDirectory = logDirPath;
                    try
                    {
                        var path = Path.Combine(logDirectory, LogFileName);
                        // A roughly 1 MB buffer cuts down on disk writes for high-rate logging.
                        // FileShare.Read lets other tools read the log while it is being written.
                        var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read, 1048560);
                        writer = new StreamWriter(stream, Encoding.UTF8);
                        try
                        {
                            // A failed header write is ignored so logging can still go on.
                            writer.WriteLine(GetLogHeader());
                        }
                        catch (global::System.Exception)
                        {
                        }

                        lineCount = 0u;
                        // The first character of the path root names the drive used by the
                        // free-space check in Record.
                        drive = new DriveInfo(Path.GetPathRoot(path).Substring(0, 1));
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }
    }

    public virtual void Dispose()
    {
        lock (this)
        {
            writer?.Dispose();
            writer = null;
        }
    }

    private static DriveInfo drive;

    private uint lineCount;

    private int readIndex;

    private StreamWriter writer;

    private string logDirectory;

    /// <summary>
    /// Pre-sized to the 110000 trim limit so the list never has to grow during normal use.
    /// </summary>
    protected List<T0> entries = new List<T0>(110000);

    public abstract string GetLogHeader();

    protected EntryLog()
    {
    }

    /// <summary>
    /// The entry is kept even if the file write fails. The log file is checked only every 10000
    /// lines to keep the check cheap.
    /// </summary>
    protected void Record(T0 message)
    {
        lock (entries)
        {
            entries.Add(message);
            message.afzl(ClockTimer.abif());
            if (writer != null)
            {
                try
                {
                    writer.WriteLine(message.GetName());
                }
                catch
                {
                }

                lineCount++;
                if (lineCount % 10000u == 0u)
                {
                    // Logging stops once the file passes 2 GB (int.MaxValue bytes) or free space
                    // falls under 500 MB. It is not reopened automatically.
                    if (writer.BaseStream.Position > 2147483647L)
                    {
                        writer.Dispose();
                        writer = null;
                    }
                    else if (drive != null && drive.AvailableFreeSpace < 500L * 1024L * 1024L)
                    {
                        writer?.Dispose();
                        writer = null;
                    }
                }
            }

            // Trims in batches: when the count goes above 110000, the oldest entries are dropped
            // down to 100000, so the removal runs about once per 10000 adds. readIndex moves back
            // by the same amount so it still points past the already-read entries.
            if (entries.Count > 110000)
            {
                var num = entries.Count - 100000;
                entries.RemoveRange(0, num);
                readIndex -= num;
                if (readIndex < 0)
                {
                    readIndex = 0;
                }
            }
        }
    }

    public virtual void Clear()
    {
        lock (entries)
        {
            entries.Clear();
            readIndex = 0;
        }
    }
}

internal sealed partial class Sha256Digest : DigestBase
{
    public Sha256Digest()
    {
        this.nmt();
    }

    public Sha256Digest(Sha256Digest digest) : base(digest)
    {
        this.nmt(digest);
    }

    private uint h1;

    private uint h2;

    private uint h3;

    private uint h4;

    private uint h5;

    private uint h6;

    private uint h7;

    private uint h8;

    private int wordOffset;

    private uint[] words = new uint[64];

    private static readonly uint[] RoundConstants;
}

internal sealed class HashBuffers
{
    internal HashBuffers(BlockConfig config)
    {
        this.StateWords = new uint[config.BlockCount];
        this.ByteBuffer = new byte[config.KeyOffset];
        this.WorkWords = new uint[config.BlockCount];
    }

    internal readonly uint[] StateWords;

    internal readonly byte[] ByteBuffer;

    internal readonly uint[] WorkWords;
}

internal sealed class SourceAdapter : fib
{
    public SourceAdapter(eur handler)
    {
        this.handler = handler ?? throw new ArgumentNullException(StringTable.vqk(2071096837));
    }

    private readonly eur handler;
}

internal static class AesSupport
{
    internal static bool IsEnabled
    {
        get { return Aes.IsSupported; }
    }
}

public sealed class DisplayOption
{
    public DisplayOption(int index = 0, gse kind = gse.None, btm style = btm.None)
    {
        Index = index;
        Kind = kind;
        Style = style;
    }

    [XmlIgnore]
    public object Tag
    {
        get { return tag; }
        set { tag = value; }
    }

    [XmlAttribute]
    [DefaultValue(0)]
    public int Index;

    [XmlAttribute]
    [DefaultValue(gse.None)]
    public gse Kind;

    [XmlAttribute]
    [DefaultValue(btm.None)]
    public btm Style;

    [XmlAttribute]
    [DefaultValue(0)]
    public int Width;

    [XmlAttribute]
    [DefaultValue(null)]
    public string Title;

    [XmlAttribute]
    [DefaultValue(null)]
    public string Description;

    private object tag;
}

internal sealed partial class Sha1Digest : DigestBase
{
    public Sha1Digest()
    {
        this.words = new int[16];
        __nd27dc53fd8f90f0db6269986();
    }

    public Sha1Digest(Sha1Digest d) : base(d)
    {
        nnp(d);
    }

    private int h1;

    private int h2;

    private int h3;

    private int h4;

    private int wordOffset;

    private int[] words = new int[16];
}

internal sealed partial class Ripemd160Digest : DigestBase
{
    public Ripemd160Digest()
    {
        this.words = new int[16];
        __nd27dc53fd8f90f0db6269986();
    }

    public Ripemd160Digest(Ripemd160Digest d) : base(d)
    {
        nog(d);
    }

    private int h1;

    private int h2;

    private int h3;

    private int h4;

    private int wordOffset;

    private int[] words = new int[16];
}
