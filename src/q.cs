using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal sealed partial class BlockState : IByteStream
{
    public BlockState(BlockState.BlockMode mode)
    {
        this.buffer = new byte[8];
        this.mode = mode;
        // The mode fixes the round count: 12 for RLE8 and 8 for RLE4. Any other mode is rejected
        // before state setup runs.
        switch (mode)
        {
            case BlockState.BlockMode.RLE8:
                this.rounds = 12;
                break;
            case BlockState.BlockMode.RLE4:
                this.rounds = 8;
                break;
            default:
                throw new ArgumentException("aoo");
        }
        // State setup runs last, after mode and rounds have been assigned.
        this.__nd27dc53fd8f90f0db6269986();
    }

    private readonly BlockState.BlockMode mode;

    private readonly int rounds;

    private ulong v0;

    private ulong v1;

    private ulong v2;

    private ulong v3;

    private ulong totalLength;

    private readonly byte[] buffer;

    private int bufferCount;
}
internal sealed partial class ResponseCache : fiw
{
    public ResponseCache(efm connection, ImageHeader header, btb settings, System.EventHandler onChanged, System.EventHandler<bun> onReceived, System.EventHandler<es> onStatus) : base(connection, header)
    {
        this.ayht((HandlerTable)new gso());
        if (onChanged != null)
        {
            this.ayht(onChanged);
        }
        if (onReceived != null)
        {
            this.npo(onReceived);
        }
        if (onStatus != null)
        {
            this.npo(onStatus);
        }
        daf.yiv(this, settings, header);
    }

    public string Version
    {
        get
        {
            // The dictionary is its own lock, so writers to headersByCommand must take the same
            // lock.
            lock (this.headersByCommand)
            {
                ExtendedHeader entry;
                if (this.headersByCommand.TryGetValue(XcpCommand.GetVersion, out entry))
                {
                    return string.Format("v{...}", new object[]
                    {
                        ((p)entry).P,
                        ((p)entry).c
                    });
                }
                // The result is empty until a GetVersion response has been stored.
                return string.Empty;
            }
        }
    }

    public override void Dispose()
    {
        // The handlers are dropped before base disposal so no event reaches them while the object
        // is being torn down.
        this.receivedHandler = null;
        this.statusHandler = null;
        base.Dispose();
        // The same object is locked before it is cleared, so concurrent users of it are serialized
        // with the clear.
        lock (this.bnbt())
        {
            this.bnbt().bmaz();
        }
    }

    private static ILog Log = LogManager.GetLogger(typeof(ResponseCache));

    private readonly object syncRoot = new object();

    private bool initialized;

    private volatile bool closing;

    private bool busy;

    private Dictionary<XcpCommand, ExtendedHeader> headersByCommand = new Dictionary<XcpCommand, ExtendedHeader>();

    private EventHandler<bun> receivedHandler;

    private EventHandler<es> statusHandler;

    private string statusText = string.Empty;

    public Dictionary<ushort, l> entriesById;

    private sealed class OwnerHolder
    {
        public FileEntry owner;
    }
}
internal static partial class HandlerRegistry
{
    static HandlerRegistry()
    {
        // Names are matched without regard to case, so two names that differ only in case cannot
        // both be registered.
        HandlerRegistry.nodesByName = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
        HandlerRegistry.handlersByNode = new Dictionary<DataNode, ProfileHandlerBase>();
        HandlerRegistry.namesByNode = new Dictionary<DataNode, string>();
        HandlerRegistry.npv("ActiveController", ObjectIdentifiers.Oid22, HandlerRegistry.ProfileHandler06.Instance06);
        HandlerRegistry.npv("ActuatorInfo", ObjectIdentifiers.Oid11, HandlerRegistry.ProfileHandler01.Instance01);
        HandlerRegistry.npv("AddressGranularity", ObjectIdentifiers.Oid10, HandlerRegistry.ProfileHandler11.Instance11);
        HandlerRegistry.npv("Annotation", ObjectIdentifiers.Oid24, HandlerRegistry.ProfileHandler15.Instance15);
        HandlerRegistry.npv("CPUType", ObjectIdentifiers.Oid25, HandlerRegistry.ProfileHandler19.Instance19);
        HandlerRegistry.npv("ControllerVersionInfo", ObjectIdentifiers.Oid34, HandlerRegistry.ProfileHandler28.Instance28);
        HandlerRegistry.npv("DataSection", ObjectIdentifiers.Oid26, HandlerRegistry.ProfileHandler24.Instance24);
        HandlerRegistry.npv("IrqControllerInfo", ObjectIdentifiers.Oid27, HandlerRegistry.ProfileHandler07.Instance07);
        HandlerRegistry.npv("Mapping", ObjectIdentifiers.Oid12, HandlerRegistry.ProfileHandler02.Instance02);
        HandlerRegistry.npv("ModuleInfo", ObjectIdentifiers.Oid35, HandlerRegistry.ProfileHandler12.Instance12);
        HandlerRegistry.npv("Register", ObjectIdentifiers.Oid28, HandlerRegistry.ProfileHandler16.Instance16);
        HandlerRegistry.npv("RegisterRecord", ObjectIdentifiers.Oid29, HandlerRegistry.ProfileHandler20.Instance20);
        HandlerRegistry.npv("SegmentInformation", ObjectIdentifiers.Oid6, HandlerRegistry.ProfileHandler29.Instance29);
        HandlerRegistry.npv("SubVersionInfo", ObjectIdentifiers.Oid7, HandlerRegistry.ProfileHandler27.Instance27);
        HandlerRegistry.npv("ProcessedEnumerationInfo", ObjectIdentifiers.Oid16, HandlerRegistry.ProfileHandler10.Instance10);
        HandlerRegistry.npv("EventGroupedMeasurementInfo", ObjectIdentifiers.Oid17, HandlerRegistry.ProfileHandler05.Instance05);
        HandlerRegistry.npv("BitMask", ObjectIdentifiers.Oid3, HandlerRegistry.ProfileHandler14.Instance14);
        HandlerRegistry.npv("RawEventGroupedMeasurementInfo", ObjectIdentifiers.Oid4, HandlerRegistry.ProfileHandler18.Instance18);
        HandlerRegistry.npv("DoubleRegisterRecord", ObjectIdentifiers.Oid13, HandlerRegistry.ProfileHandler22.Instance22);
        HandlerRegistry.npv("LatitudeInformation", ObjectIdentifiers.Oid18, HandlerRegistry.ProfileHandler31.Instance31);
        HandlerRegistry.npv("SubAddressing", ObjectIdentifiers.Oid19, HandlerRegistry.ProfileHandler25.Instance25);
        HandlerRegistry.npv("MeasurementPartitionInfo", ObjectIdentifiers.Oid20, HandlerRegistry.ProfileHandler08.Instance08);
        HandlerRegistry.npv("DoubleMapping", ObjectIdentifiers.Oid21, HandlerRegistry.ProfileHandler03.Instance03);
        HandlerRegistry.npv("Path", ObjectIdentifiers.Oid5, HandlerRegistry.ProfileHandler13.Instance13);
        HandlerRegistry.npv("ResolutionDetails", ObjectIdentifiers.Oid14, HandlerRegistry.ProfileHandler17.Instance17);
        HandlerRegistry.npv("CalibrationSegment", ObjectIdentifiers.Oid15, HandlerRegistry.ProfileHandler21.Instance21);
        HandlerRegistry.npv("GroupedMeasurementExcitationInfo", ObjectIdentifiers.Oid30, HandlerRegistry.ProfileHandler30.Instance30);
        HandlerRegistry.npv("EventGroupedMeasurementExcitationInfo", ObjectIdentifiers.Oid31, HandlerRegistry.ProfileHandler26.Instance26);
        HandlerRegistry.npv("MeasurementExcitationInfo", ObjectIdentifiers.Oid32, HandlerRegistry.ProfileHandler09.Instance09);
        HandlerRegistry.npv("ModuleRange", ObjectIdentifiers.Oid33, HandlerRegistry.ProfileHandler04.Instance04);
        HandlerRegistry.npv("ModuleUpperLowerBound", dnz.aaob, HandlerRegistry.ProfileHandler23.Instance23);
        // These nameless registrations run after every named one. They repeat nodes that already
        // have a named handler above.
        HandlerRegistry.npv("", ObjectIdentifiers.Oid13);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid21);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid15);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid31);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid33);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid3);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid20);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid14);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid30);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid32);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid34);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid27);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid35);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid28);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid29);
    }

    private static readonly Dictionary<string, DataNode> nodesByName;

    private static readonly Dictionary<DataNode, ProfileHandlerBase> handlersByNode;

    private static readonly Dictionary<DataNode, string> namesByNode;

    internal sealed class ProfileHandler01 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance01 = new HandlerRegistry.ProfileHandler01();
    }

    internal sealed class ProfileHandler02 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance02 = new HandlerRegistry.ProfileHandler02();
    }

    internal sealed class ProfileHandler03 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance03 = new HandlerRegistry.ProfileHandler03();
    }

    internal sealed class ProfileHandler04 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance04 = new HandlerRegistry.ProfileHandler04();
    }

    internal sealed class ProfileHandler05 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance05 = new HandlerRegistry.ProfileHandler05();
    }

    internal sealed class ProfileHandler06 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance06 = new HandlerRegistry.ProfileHandler06();
    }

    internal sealed class ProfileHandler07 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance07 = new HandlerRegistry.ProfileHandler07();
    }

    internal sealed class ProfileHandler08 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance08 = new HandlerRegistry.ProfileHandler08();
    }

    internal sealed class ProfileHandler09 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance09 = new HandlerRegistry.ProfileHandler09();
    }

    internal sealed class ProfileHandler10 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance10 = new HandlerRegistry.ProfileHandler10();
    }

    internal sealed class ProfileHandler11 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance11 = new HandlerRegistry.ProfileHandler11();
    }

    internal sealed class ProfileHandler12 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance12 = new HandlerRegistry.ProfileHandler12();
    }

    internal sealed class ProfileHandler13 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance13 = new HandlerRegistry.ProfileHandler13();
    }

    internal sealed class ProfileHandler14 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance14 = new HandlerRegistry.ProfileHandler14();
    }

    internal sealed class ProfileHandler15 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance15 = new HandlerRegistry.ProfileHandler15();
    }

    internal sealed class ProfileHandler16 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance16 = new HandlerRegistry.ProfileHandler16();
    }

    internal sealed class ProfileHandler17 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance17 = new HandlerRegistry.ProfileHandler17();
    }

    internal sealed class ProfileHandler18 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance18 = new HandlerRegistry.ProfileHandler18();
    }

    internal sealed class ProfileHandler19 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance19 = new HandlerRegistry.ProfileHandler19();
    }

    internal sealed class ProfileHandler20 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance20 = new HandlerRegistry.ProfileHandler20();
    }

    internal sealed class ProfileHandler21 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance21 = new HandlerRegistry.ProfileHandler21();
    }

    internal sealed class ProfileHandler22 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance22 = new HandlerRegistry.ProfileHandler22();
    }

    internal sealed class ProfileHandler23 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance23 = new HandlerRegistry.ProfileHandler23();
    }

    internal sealed class ProfileHandler24 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance24 = new HandlerRegistry.ProfileHandler24();
    }

    internal sealed class ProfileHandler25 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance25 = new HandlerRegistry.ProfileHandler25();
    }

    internal sealed class ProfileHandler26 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance26 = new HandlerRegistry.ProfileHandler26();
    }

    internal sealed class ProfileHandler27 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance27 = new HandlerRegistry.ProfileHandler27();
    }

    internal sealed class ProfileHandler28 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance28 = new HandlerRegistry.ProfileHandler28();
    }

    internal sealed class ProfileHandler29 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance29 = new HandlerRegistry.ProfileHandler29();
    }

    internal sealed class ProfileHandler30 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance30 = new HandlerRegistry.ProfileHandler30();
    }

    internal sealed class ProfileHandler31 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance31 = new HandlerRegistry.ProfileHandler31();
    }
}
internal sealed class KeyedCipherBase : KeyMaterial
{
    internal KeyedCipherBase(bool flag, ej parameters) : base(flag)
    {
        this.parameters = parameters;
    }

    private readonly ej parameters;
}
internal sealed class ByteCollector : fje
{
    public ByteCollector()
    {
        // The buffer holds 32 bytes, and count tracks how many of them are in use.
        this.buffer = new byte[32];
        this.count = 0;
    }

    private readonly byte[] buffer;

    private int count;
}
internal sealed class WaitHandleWrapper : WaitHandle
{
    public WaitHandleWrapper(IntPtr handle)
    {
        // With ownsHandle false, disposing this wrapper does not close the native handle; its
        // owner still has to close it.
        this.SafeWaitHandle = new SafeWaitHandle(handle, false);
    }
}
internal sealed partial class PackedBitSet : ICipher2
{
    public PackedBitSet(int stateBits, int outputBits)
    {
        // The output length must be whole bytes. For example, 256 bits gives outputBytes = 32, and
        // 260 bits throws.
        if (outputBits % 8 != 0)
        {
            throw new ArgumentException("m must be a multiple of 8" + outputBits.ToString());
        }
        this.outputBytes = outputBits / 8;
        this.digest = new Keccak(stateBits);
        this.store = new PackedBitSet.BitStore(this, this.digest.__n12936f00cc483a34f8aa2ad9());
    }

    /// <summary>
    /// The other instance's byte sizes are turned back into bit counts so the main constructor's
    /// multiple-of-8 check passes.
    /// </summary>
    public PackedBitSet(PackedBitSet other) : this(other.nte() * 8, other.ntd() * 8)
    {
        this.ntd(other);
    }

    private readonly Keccak digest;

    private readonly int outputBytes;

    private ulong[] chainValue;

    private ulong[] initialChainValue;

    private byte[] keyBytes;

    private PackedBitSet.BitEntry[] preMessageEntries;

    private PackedBitSet.BitEntry[] postMessageEntries;

    private readonly PackedBitSet.BitStore store;

    private readonly byte[] singleByte = new byte[1];

    private static readonly IDictionary<int, ulong[]> initialStates;

    private sealed class BitStore
    {
        public BitStore(PackedBitSet owner, int size)
        {
            this.owner = owner;
            this.buffer = new byte[size];
            // One word holds 8 bytes. A size that is not a multiple of 8 leaves its tail bytes out
            // of words.
            this.words = new ulong[this.buffer.Length / 8];
        }

        private readonly PackedBitSet.BitHeader header = new PackedBitSet.BitHeader();

        private readonly PackedBitSet owner;

        private byte[] buffer;

        private int position;

        private ulong[] words;
    }

    public sealed class BitEntry
    {
        public BitEntry(int type, byte[] value)
        {
            this.type = type;
            this.value = value;
        }

        public int Type
        {
            get
            {
                return this.type;
            }
        }

        public byte[] Value
        {
            get
            {
                return this.value;
            }
        }

        private int type;

        private byte[] value;
    }

    private sealed partial class BitHeader
    {
        public BitHeader()
        {
            this.nts();
        }

        public uint Type
        {
            get
            {
                // Type is kept in bits 56 to 61 of the second word, a 6-bit range from 0 to 63.
                return (uint)(this.words[1] >> 56 & 63UL);
            }
            set
            {
                // Only the low 6 bits of value are stored. For example, 70 is stored as 6.
                this.words[1] = (this.words[1] & 18446743798831644672UL) | ((value & 63UL) << 56);
            }
        }

        public override string ToString()
        {
            return string.Concat(new string[]
            {
                this.Type.ToString(),
                " | ",
                this.bkem().ToString(),
                " | ",
                this.ntt().ToString()
            });
        }

        private ulong[] words = new ulong[2];

        private bool flag;
    }

    private sealed class HeaderWriter
    {
        public HeaderWriter(long length)
        {
            // Bytes 0 to 5 are fixed header bytes. The length goes in little by little from offset
            // 8, and bytes 6 and 7 stay zero.
            this.bytes[0] = 83;
            this.bytes[1] = 72;
            this.bytes[2] = 65;
            this.bytes[3] = 51;
            this.bytes[4] = 1;
            this.bytes[5] = 0;
            hhy.bahh((ulong)length, this.bytes, 8);
        }

        private byte[] bytes = new byte[32];
    }
}
internal sealed partial class ChainBuilder : Handler2
{
    public ChainBuilder(ushort id)
    {
        this.ajwc(id);
    }

    public ChainBuilder(ushort id, uint value, byte mode, byte limit, List<MeasurementInfo> measurements, Registry registry, string name = null) : this(id)
    {
        this.ajwc(name);
        this.value = value;
        this.ajwc(mode);
        // The loop runs backwards because matched measurements are removed with RemoveAt. Walking
        // from the end means a removal never shifts an entry that has not been visited yet.
        for (int i = measurements.Count - 1; i >= 0; i--)
        {
            MeasurementInfo measurement = measurements[i];
            byte size = (byte)ByteOrder2.lpw(measurement.binh);
            int count = measurement.bjpg();
            // Each element is split into pieces of at most 4 bytes. An 8-byte element gives
            // positions 0 and 4 with step 4; a 2-byte element gives one piece at position 0.
            byte step = Math.Min(size, (byte)4);
            if (this.nua(measurement, (int)size, step, count, limit, 7, 7))
            {
                uint offset = 0U;
                SampleReading reading = null;
                for (int j = 0; j < count; j++)
                {
                    // Element j sits at the measurement's base address plus j * size. With size 4
                    // the keys are base, base+4, base+8 and so on.
                    uint key = ((BoolValue2)measurement).biyk + offset;
                    // A key already in the registry stops the walk over this measurement's
                    // remaining elements.
                    if (registry.TryGetValue(key, out reading))
                    {
                        break;
                    }
                    for (byte position = 0; position < size; position += step)
                    {
                        reading = null;
                        SampleReading candidate = new SampleReading(id, measurement, offset, position, step);
                        ItemList3 list = null;
                        // Lists are tried in turn until one accepts the candidate or nua returns
                        // null. If none accepts, reading stays null for this piece.
                        while ((list = this.nua(list, mode, limit, 7)) != null)
                        {
                            if (list.aipp(candidate))
                            {
                                reading = candidate;
                                list.bmlb(candidate);
                                // Only the piece at position 0 goes into the registry, so each key
                                // maps to the start of its element.
                                if (position != 0)
                                {
                                    break;
                                }
                                registry[key] = candidate;
                                break;
                            }
                        }
                    }
                    offset += (uint)size;
                }
                // reading holds the outcome of the last piece tried, and the measurement is
                // removed only when that piece was placed.
                if (reading != null)
                {
                    measurements.RemoveAt(i);
                }
            }
        }
    }

    private readonly uint value;
}
internal sealed partial class LzmaEncoder : IStreamCombiner, IRecordWriter, IStreamConsumer
{
    static LzmaEncoder()
    {
        List<string> list = new List<string>();
        list.Add("0");
        list.Add("1");
        LzmaEncoder.fastPositions = new byte[2048];
        LzmaEncoder.finderNames = list.ToArray();
        int index = 2;
        // Distances 0 and 1 map to their own slot, so the loop starts filling at index 2.
        LzmaEncoder.fastPositions[0] = 0;
        LzmaEncoder.fastPositions[1] = 1;
        for (byte slot = 2; slot < 22; slot++)
        {
            // Shift binds looser than subtraction, so this is 1 << ((slot >> 1) - 1). Slots 2 and
            // 3 get 1 entry each, 4 and 5 get 2, and so on up to 20 and 21 with 512 each. That is
            // 2 * (1 + 2 + ... + 512) = 2046 entries after the first two, which fills the
            // 2048-byte table exactly. Changing the slot bound or the table size breaks that
            // match.
            uint count = 1U << (slot >> 1) - 1;
            uint j = 0U;
            while (j < count)
            {
                LzmaEncoder.fastPositions[index] = slot;
                j += 1U;
                index++;
            }
        }
    }

    public LzmaEncoder()
    {
        // All 4096 optimum slots are filled up front, so later code can index any of them without
        // a null check.
        for (int i = 0; i < 4096; i++)
        {
            this.optimum[i] = new LzmaEncoder.OptimumState();
        }
        for (int j = 0; j < 4; j++)
        {
            // There are four slot encoders of 6 bits each, one per length state, giving 64 slots
            // each.
            this.positionSlotEncoders[j] = new gbx(6);
        }
    }

    private static readonly byte[] fastPositions;

    private static readonly string[] finderNames;

    private readonly uint[] alignPrices = new uint[16];

    private uint dictionarySize = 4194304U;

    private uint previousDictionarySize = uint.MaxValue;

    private readonly uint[] distancePrices = new uint[512];

    private uint distanceTableSize = 44U;

    private uint additionalOffset;

    private readonly efp[] isMatch = new efp[192];

    private readonly efp[] isRep = new efp[12];

    private readonly efp[] isRep0Long = new efp[192];

    private readonly efp[] isRepG0 = new efp[12];

    private readonly efp[] isRepG1 = new efp[12];

    private readonly efp[] isRepG2 = new efp[12];

    private readonly LzmaEncoder.LenPriceEncoder lengthEncoder = new LzmaEncoder.LenPriceEncoder();

    private readonly LzmaEncoder.PriceTable literalEncoder = new LzmaEncoder.PriceTable();

    private readonly uint[] matchDistances = new uint[548];

    private uint distancePairCount;

    private bool writeEndMark;

    private uint optimumEndIndex;

    private LzmaEncoder.apy matchFinderType = LzmaEncoder.apy.BT4;

    private bool longestMatchFound;

    private int literalPositionBits;

    private uint optimumCurrentIndex;

    private uint alignPriceCount;

    private uint fastBytes = 32U;

    private uint previousFastBytes = uint.MaxValue;

    private int literalContextBits = 3;

    private readonly LzmaEncoder.OptimumState[] optimum = new LzmaEncoder.OptimumState[4096];

    private readonly gbx positionAlignEncoder = new gbx(4);

    private readonly efp[] positionEncoders = new efp[114];

    private readonly gbx[] positionSlotEncoders = new gbx[4];

    private readonly uint[] positionSlotPrices = new uint[256];

    private int positionStateBits = 2;

    /// <summary>
    /// The mask must stay (1 &lt;&lt; positionStateBits) - 1. With 2 bits that is 3.
    /// </summary>
    private uint positionStateMask = 3U;

    private bool finished;

    private System.IO.Stream inStream;

    private readonly FileHeader header = new FileHeader();

    private readonly uint[] repDistances = new uint[4];

    private Descriptor3.fqc state;

    private uint longestMatchLength;

    private readonly LzmaEncoder.LenPriceEncoder repMatchLengthEncoder = new LzmaEncoder.LenPriceEncoder();

    private readonly byte[] properties = new byte[5];

    private readonly uint[] reps = new uint[4];

    private readonly uint[] repLengths = new uint[4];

    private readonly uint[] tempPrices = new uint[128];

    private IBitWriter bitWriter;

    private uint trainSize;

    private long nowPosition;

    private bool needReleaseStream;

    private byte previousByte;

    private uint matchPriceCount;

    private sealed class LenPriceEncoder : LzmaEncoder.LenEncoderBase
    {
        public LenPriceEncoder()
        {
        }

        private readonly uint[] counters = new uint[16];

        private readonly uint[] prices = new uint[4352];

        private uint tableSize;
    }

    private class LenEncoderBase
    {
        public LenEncoderBase()
        {
            // The low and mid coders get 3 bits each, 8 symbols, for each of 16 position states.
            // The high coder has 8 bits.
            for (uint num = 0U; num < 16U; num += 1U)
            {
                this.lowCoders[(int)num] = new gbx(3);
                this.midCoders[(int)num] = new gbx(3);
            }
        }

        private readonly gbx highCoder = new gbx(8);

        private readonly gbx[] lowCoders = new gbx[16];

        private readonly gbx[] midCoders = new gbx[16];

        private efp choice;

        private efp choice2;
    }

    private sealed class PriceTable
    {
        private LzmaEncoder.PriceTable.PriceEntry[] coders;

        private int previousBits;

        private int positionBits;

        private uint positionMask;

        public struct PriceEntry
        {
            private efp[] encoders;
        }
    }

    private sealed class OptimumState
    {
        public uint price0;

        public uint price1;

        public uint price2;

        public uint price3;

        public uint length0;

        public uint length1;

        public uint position0;

        public uint position1;

        public bool isMatch;

        public bool isRep;

        public uint repIndex;

        public Descriptor3.fqc literalState;
    }
}
internal sealed class RoundKeyCipher : btw
{
    public RoundKeyCipher(byte[] key)
    {
        // 640 bytes is 10 rounds of 64 bytes.
        byte[] array = new byte[640];
        this.nwx(key, 0, key.Length);
        this.bker(array, 0, array.Length);
        this.slx = new ulong[10][];
        this.sly = new uint[10][];
        for (int i = 0; i < 10; i++)
        {
            this.slx[i] = new ulong[8];
            this.sly[i] = new uint[8];
            // Round i reads 8 uints, which is 32 bytes, starting at i * 32, so these tables come
            // only from the first 320 bytes.
            btw.smb(this.sly[i], array, i << 5);
            // Round i reads 8 ulongs, which is 64 bytes, starting at i * 64. Together they span
            // the whole 640-byte array.
            btw.smb(this.slx[i], array, i << 6);
        }
    }
}
internal abstract class KeyedDecoderBase : KeyMaterial
{
    internal KeyedDecoderBase(bool flag, fj parameters) : base(flag)
    {
        this.parameters = parameters;
    }

    private readonly fj parameters;
}
internal class SizedContainer
{
    public SizedContainer()
    {
    }

    internal SizedContainer(int capacity)
    {
        // The capacity must be at least 1. The parameterless constructor skips this check and
        // leaves capacity at 0.
        if (capacity < 1)
        {
            throw new ArgumentException("aozp", "hwnd");
        }
        this.capacity = capacity;
    }

    protected internal KeyBuffer context;

    protected internal int slotCount;

    private bool enabled = true;

    private int capacity;
}
internal partial class DefaultProvider : DataSource2
{
    public static readonly DefaultProvider Default = new DefaultProvider(DataSource2.izq);
}
internal abstract class ValidatedDecoratorBase : fkm
{
    protected ValidatedDecoratorBase(Context target, KeyMaterial operation)
    {
        if (target == null)
        {
            throw new ArgumentNullException("target");
        }
        if (operation == null)
        {
            throw new ArgumentNullException("operation");
        }
        // The operation must report support through afog, or construction fails before any field
        // is set.
        if (!operation.afog())
        {
            throw new ArgumentException("An operation manually disables this functionality (e.g a master-slave servicing for more than one concurrent inputs)", "operation");
        }
        this.source = target;
        this.target = operation;
    }

    protected readonly Context source;

    protected readonly KeyMaterial target;
}
