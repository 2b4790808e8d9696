internal sealed class HashEngine : IStreamCombiner, IWriter {
    private readonly Token[] matchTokens = new Token[192];
    private readonly Token[] repeatLongTokens = new Token[192];
    private readonly Token[] repeatTokens = new Token[12];
    private readonly Token[] repeatTokens0 = new Token[12];
    private readonly Token[] repeatTokens1 = new Token[12];
    private readonly Token[] repeatTokens2 = new Token[12];
    private readonly HashEngine.StateBlock lengthBlock = new HashEngine.StateBlock();
    private readonly HashEngine.BlockTable literalTable = new HashEngine.BlockTable();
    private readonly BufferState bufferState = new BufferState();
    private readonly BitTree alignTree = new BitTree(4);
    private readonly Token[] positionTokens = new Token[114];
    private readonly BitTree[] slotTrees = new BitTree[4];
    private readonly Chunk2 chunk = new Chunk2();
    private readonly HashEngine.StateBlock repeatLengthBlock = new HashEngine.StateBlock();
    private bool initialized = false;
    private uint previousSize;
    private uint currentSize;
    private uint counter;
    public HashEngine() {
        // Starts at the largest uint value, so a zero or any real size differs from it at the
        // first comparison.
        previousSize = uint.MaxValue;
        // The array starts with null slots, so each of the four slot trees must be created here
        // before use; each is 6 levels deep.
        for (int i = 0; i < 4L; i++) {
            slotTrees[i] = new BitTree(6);
        }
    }
    /// <summary>The LZMA package's decoder, which does the decoding.</summary>
    private readonly SharpCompress.Compressors.LZMA.Decoder decoder = new SharpCompress.Compressors.LZMA.Decoder();
    /// <summary>
    /// Decodes raw LZMA data from <paramref name="first"/> into <paramref name="second"/>: reads at most
    /// <paramref name="firstLength"/> bytes and writes <paramref name="secondLength"/> bytes, or up to
    /// the end marker where that is -1. Write must have set the properties first.
    /// </summary>
    public void Combine(System.IO.Stream first, System.IO.Stream second, long firstLength, long secondLength, IProgressReporter progress) {
        decoder.Code(first, second, firstLength, secondLength, progress == null ? null : new CodeProgress(progress));
    }
    /// <summary>
    /// Sets the decoder properties from the 5-byte LZMA properties header.
    /// </summary>
    public void Write(byte[] data) {
        decoder.SetDecoderProperties(data);
    }
    private sealed class StateBlock {
        private readonly BitTree highTree = new BitTree(8);
        /// <summary>
        /// These arrays are created empty, so each tree slot is null until filled.
        /// </summary>
        private readonly BitTree[] lowTrees = new BitTree[16];
        private readonly BitTree[] midTrees = new BitTree[16];
        private Token choice = default;
        private Token secondChoice = default;
        private uint stateCount = 0;
        public StateBlock() {
        }
    }
    private sealed class BlockTable {
        private HashEngine.BlockTable.BlockEntry[] entries = null;
        private int previousBits = 0;
        private int positionBits = 0;
        private uint positionMask = 0;
        internal struct BlockEntry {
            private Token[] tokens;
        }
    }
}
