/// <summary>
/// Gives a zlib-style deflate interface on top of SharpZipLib's Deflater. Init checks the level,
/// binds a DeflateOptions record that carries the input and output buffers with their index, avail
/// and total counters, and creates the deflater. Deflate then feeds input, applies the flush mode,
/// writes output, and advances those counters by what the deflater consumed and produced. Init must
/// succeed before Deflate, because Deflate reads both the bound record and the deflater. Failures
/// return negative codes and put a message from the static names table on the record.
/// </summary>
internal sealed class DeflateEngine
{
    private static readonly DeflateEngine.CompressionConfig[] configs;
    private static readonly string[] names;
    internal DeflateOptions tree;
    internal int bitPos;
    internal byte[] window;
    internal int windowSize;
    internal int lookahead;
    internal int insertPos;
    internal byte method;
    internal byte level;
    internal int blockStart;
    internal int strStart;
    internal int matchStart;
    internal int prevLength;
    internal byte[] pending;
    internal int pendingOut;
    internal short[] head;
    internal short[] prev;
    internal int hashSize;
    internal int hashBits;
    internal int hashMask;
    internal int hashShift;
    internal int blockStartIdx;
    internal int matchLength;
    internal int prevMatch;
    internal int matchAvailable;
    internal int strEnd;
    internal int lookaheadLen;
    internal int insertCount;
    internal int maxLazyMatch;
    internal int goodMatch;
    internal int niceMatch;
    internal int maxChainLength;
    internal int lastFlush;
    internal int wSize;
    internal int wMask;
    internal int hashBitsCount;
    internal short[] dynamicLiterals;
    internal short[] dynamicDistances;
    internal short[] bitLengthCodes;
    internal rz lengthTree = new rz();
    internal rz distanceTree = new rz();
    internal rz bitLengthTree = new rz();
    internal short[] bitCounts = new short[16];
    internal int[] heap = new int[573];
    internal int optLen;
    internal int staticLen;
    internal byte[] depth = new byte[573];
    internal int matches;
    internal int lastLit;
    internal int lastLitCount;
    internal int litBufSize;
    internal int litBufMax;
    internal int eofRead;
    internal int biBuf;
    internal int biValid;
    internal uint crc;
    internal int dataType;

    static DeflateEngine()
    {
        // Messages are looked up as names[2 - code], so code -2 reads entry 4 and code -5 reads
        // entry 7.
        names = new string[]
        {
            StringTable.vqk(2070987343), StringTable.vqk(2070987377), string.Empty,
            StringTable.vqk(2070987366), StringTable.vqk(2070987287), StringTable.vqk(2070987322),
            StringTable.vqk(2070987307), StringTable.vqk(2070987729), StringTable.vqk(2071165002),
            string.Empty
        };
        configs = new DeflateEngine.CompressionConfig[10];
        // Ten settings. Entry 0 is all zeros, entries 1 to 3 use function 1, and entries 4 to 9
        // use function 2. maxChain runs from 4 at entry 1 to 4096 at entry 9, where maxLazy and
        // niceLength both reach 258.
        DeflateEngine.configs[0] = new DeflateEngine.CompressionConfig(0, 0, 0, 0, 0);
        DeflateEngine.configs[1] = new DeflateEngine.CompressionConfig(4, 4, 8, 4, 1);
        DeflateEngine.configs[2] = new DeflateEngine.CompressionConfig(4, 5, 16, 8, 1);
        DeflateEngine.configs[3] = new DeflateEngine.CompressionConfig(4, 6, 32, 32, 1);
        DeflateEngine.configs[4] = new DeflateEngine.CompressionConfig(4, 4, 16, 16, 2);
        DeflateEngine.configs[5] = new DeflateEngine.CompressionConfig(8, 16, 32, 32, 2);
        DeflateEngine.configs[6] = new DeflateEngine.CompressionConfig(8, 16, 128, 128, 2);
        DeflateEngine.configs[7] = new DeflateEngine.CompressionConfig(8, 32, 128, 256, 2);
        DeflateEngine.configs[8] = new DeflateEngine.CompressionConfig(32, 128, 258, 1024, 2);
        DeflateEngine.configs[9] = new DeflateEngine.CompressionConfig(32, 258, 258, 4096, 2);
    }

    internal DeflateEngine()
    {
        this.dynamicLiterals = new short[1146];
        this.dynamicDistances = new short[122];
        this.bitLengthCodes = new short[78];
    }

    internal sealed class CompressionConfig
    {
        internal int goodLength;
        internal int maxLazy;
        internal int niceLength;
        internal int maxChain;
        internal int function;

        internal CompressionConfig(int goodLength, int maxLazy, int niceLength, int maxChain, int function)
        {
            this.goodLength = goodLength;
            this.maxLazy = maxLazy;
            this.niceLength = niceLength;
            this.maxChain = maxChain;
            this.function = function;
        }
    }

    /// <summary>
    /// The compressor that does the work: SharpZipLib's deflater, with this engine's level and
    /// header choice.
    /// </summary>
    private ICSharpCode.SharpZipLib.Zip.Compression.Deflater deflater;

    /// <summary>
    /// Starts compressing at the given level (0-9, -1 for the default), with or without the zlib
    /// header and checksum.
    /// </summary>
    internal int Init(DeflateOptions stream, int compressionLevel, bool noWrap)
    {
        // -1 becomes 6 before the range check. Any other negative value, or one above 9, returns
        // -2 with the record's message set and leaves tree, level and deflater as they were.
        if (compressionLevel == -1)
        {
            compressionLevel = 6;
        }
        if (compressionLevel < 0 || compressionLevel > 9)
        {
            stream.message = names[2 - (-2)];
            return -2;
        }
        tree = stream;
        level = (byte)compressionLevel;
        // A new Deflater replaces any earlier one, so calling Init again starts compression from a
        // fresh state.
        deflater = new ICSharpCode.SharpZipLib.Zip.Compression.Deflater(compressionLevel, noWrap);
        return 0;
    }

    /// <summary>
    /// Compresses what the stream's input holds into its output. Flush 2 (sync) or 3 (full)
    /// flushes the pending output, 4 ends the stream. Returns 0, 1 at the end of the stream, or
    /// -5 when neither input nor output room allowed progress.
    /// </summary>
    internal int Deflate(int flush)
    {
        DeflateOptions stream = tree;
        // Output must exist, and input may be null only when availIn is 0. Otherwise -2 is
        // returned before the deflater is touched.
        if (stream.nextOut == null || (stream.nextIn == null && stream.availIn != 0))
        {
            stream.message = names[2 - (-2)];
            return -2;
        }
        // Consumption is measured from the deflater's TotalIn before and after the call, because
        // Deflate reports only the bytes it produced.
        long inBefore = deflater.TotalIn;
        // Input is handed over only once the deflater has used up what it already held, so those
        // bytes are not given to it twice.
        if (deflater.IsNeedingInput && stream.availIn > 0)
        {
            deflater.SetInput(stream.nextIn, stream.nextInIndex, stream.availIn);
        }
        if (flush == 4)
        {
            deflater.Finish();
        }
        else if (flush == 2 || flush == 3)
        {
            deflater.Flush();
        }
        int produced = deflater.Deflate(stream.nextOut, stream.nextOutIndex, stream.availOut);
        int consumed = (int)(deflater.TotalIn - inBefore);
        // Example: with nextInIndex 0 and availIn 100, if the deflater takes all 100 bytes and
        // writes 40, input moves to index 100 with availIn 0, and output advances by 40 with
        // availOut 40 lower.
        stream.nextInIndex += consumed;
        stream.availIn -= consumed;
        stream.totalIn += consumed;
        stream.nextOutIndex += produced;
        stream.availOut -= produced;
        stream.totalOut += produced;
        // The finished check comes before the no-progress check, so once flush 4 has drained
        // everything the call returns 1 even if nothing was produced this time.
        if (deflater.IsFinished)
        {
            return 1;
        }
        // With flush 0, a call that moved nothing still returns 0. Only a flushing call that makes
        // no progress gets -5.
        if (produced == 0 && consumed == 0 && flush != 0)
        {
            stream.message = names[2 - (-5)];
            return -5;
        }
        return 0;
    }
}
