using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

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

    /// <summary>
    /// Compresses <paramref name="first"/> to its end into <paramref name="second"/> as raw LZMA
    /// data (no header: Consume writes that), through the LZMA package's encoder. As in the LZMA
    /// coder, the two lengths are not used. The package encodes with 3 literal context bits, 0
    /// literal position bits, 2 position bits and the BT4 match finder, the only values Write takes.
    /// </summary>
    public void Combine(System.IO.Stream first, System.IO.Stream second, long firstLength, long secondLength, IProgressReporter progress)
    {
        this.inStream = first;
        this.finished = false;
        this.nowPosition = 0L;
        long start = second.CanSeek ? second.Position : 0L;
        SharpCompress.Compressors.LZMA.LzmaEncoderProperties settings = new SharpCompress.Compressors.LZMA.LzmaEncoderProperties(this.writeEndMark, (int)this.dictionarySize, (int)this.fastBytes);
        using (SharpCompress.Compressors.LZMA.LzmaStream encoder = new SharpCompress.Compressors.LZMA.LzmaStream(settings, false, second))
        {
            byte[] chunk = new byte[65536];
            int count;
            while ((count = first.Read(chunk, 0, chunk.Length)) > 0)
            {
                encoder.Write(chunk, 0, count);
                this.nowPosition += count;
                progress?.Report(this.nowPosition, second.CanSeek ? second.Position - start : -1L);
            }
        }
        this.finished = true;
        this.inStream = null;
    }

    /// <summary>
    /// Sets the coder properties: each id in <paramref name="columns"/> takes the value at the same
    /// index of <paramref name="values"/> (an int, the match finder's name, or a bool for the end
    /// marker), in the ranges of the LZMA format.
    /// </summary>
    public void Write(Column[] columns, object[] values)
    {
        for (int i = 0; i < values.Length; i++)
        {
            object value = values[i];
            switch (columns[i])
            {
                case Column.NumFastBytes:
                    if (!(value is int fast) || fast < 5 || fast > 273)
                        throw new ArgumentException(nameof(Column.NumFastBytes));
                    this.fastBytes = (uint)fast;
                    break;
                case Column.Algorithm:
                    break;
                case Column.MatchFinder:
                    int finder = value is string name ? Array.IndexOf(LzmaEncoder.finderNames, name.ToUpperInvariant()) : -1;
                    if (finder < 0)
                        throw new ArgumentException(nameof(Column.MatchFinder));
                    LzmaEncoder.RequirePackageValue(finder, (int)LzmaEncoder.apy.BT4, nameof(Column.MatchFinder));
                    this.matchFinderType = (LzmaEncoder.apy)finder;
                    break;
                case Column.DictionarySize:
                    if (!(value is int size) || size < 1 || size > 1 << 30)
                        throw new ArgumentException(nameof(Column.DictionarySize));
                    this.dictionarySize = (uint)size;
                    int logSize = 0;
                    while (logSize < 30 && (uint)size > 1U << logSize)
                        logSize++;
                    this.distanceTableSize = (uint)logSize * 2U;
                    break;
                case Column.PosStateBits:
                    if (!(value is int posBits) || posBits < 0 || posBits > 4)
                        throw new ArgumentException(nameof(Column.PosStateBits));
                    LzmaEncoder.RequirePackageValue(posBits, 2, nameof(Column.PosStateBits));
                    this.positionStateBits = posBits;
                    this.positionStateMask = (1U << posBits) - 1U;
                    break;
                case Column.LitPosBits:
                    if (!(value is int literalPosBits) || literalPosBits < 0 || literalPosBits > 4)
                        throw new ArgumentException(nameof(Column.LitPosBits));
                    LzmaEncoder.RequirePackageValue(literalPosBits, 0, nameof(Column.LitPosBits));
                    this.literalPositionBits = literalPosBits;
                    break;
                case Column.LitContextBits:
                    if (!(value is int contextBits) || contextBits < 0 || contextBits > 8)
                        throw new ArgumentException(nameof(Column.LitContextBits));
                    LzmaEncoder.RequirePackageValue(contextBits, 3, nameof(Column.LitContextBits));
                    this.literalContextBits = contextBits;
                    break;
                case Column.EndMarker:
                    if (!(value is bool endMark))
                        throw new ArgumentException(nameof(Column.EndMarker));
                    this.writeEndMark = endMark;
                    break;
                default:
                    throw new ArgumentException(columns[i].ToString());
            }
        }
    }

    /// <summary>
    /// Writes the 5-byte LZMA properties header: (position bits * 5 + literal position bits) * 9 +
    /// literal context bits, then the dictionary size, low byte first. (The package writes the same
    /// bytes only from a whole encoder, whose match finder takes memory by the dictionary size.)
    /// </summary>
    public void Consume(System.IO.Stream stream)
    {
        this.properties[0] = (byte)((this.positionStateBits * 5 + this.literalPositionBits) * 9 + this.literalContextBits);
        for (int i = 0; i < 4; i++)
        {
            this.properties[1 + i] = (byte)(this.dictionarySize >> 8 * i);
        }
        stream.Write(this.properties, 0, 5);
    }

    /// <summary>The package's encoder takes only its own value of this property.</summary>
    private static void RequirePackageValue(int value, int packageValue, string property)
    {
        if (value != packageValue)
            throw new NotSupportedException(property);
    }

    private enum apy
    {
        BT2,
        BT4
    }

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
