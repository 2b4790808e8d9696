internal partial class DecompressionStream : StreamBase3 {
    /// <summary>
    /// Shared codec state, which holds the input window and the output target for each Read.
    /// </summary>
    protected DeflateOptions state;
    protected int flushMode;
    /// <summary>
    /// True when the options carry no deflater state, in which case Read calls Inflate; otherwise
    /// Read calls Deflate.
    /// </summary>
    protected bool isRaw;
    protected System.IO.Stream baseStream;
    protected bool finished;
    /// <summary>
    /// Set once the wrapped stream returns no more bytes, after which the wrapped stream is not
    /// read again.
    /// </summary>
    private bool endOfInput;
    protected byte[] inputBuffer = new byte[4096];
    protected byte[] singleByte = new byte[1];
    public DecompressionStream(System.IO.Stream stream, DeflateOptions options) {
        // Null options are replaced by a default instance, and when neither state is set the
        // inflater is initialized, so Read inflates.
        if (options == null) {
            options = new DeflateOptions();
        }
        if (options.DeflaterState == null && options.InflaterState == null) {
            options.InitializeInflater();
        }
        baseStream = stream;
        isRaw = options.DeflaterState == null;
        state = options;
        // Input starts empty, so the first Read fills inputBuffer from the wrapped stream.
        state.NextIn = inputBuffer;
        state.NextInIndex = 0;
        state.AvailableIn = 0;
    }
    /// <summary>
    /// This constructor sets up deflate state with the given bits and header choice, and clears
    /// isRaw so Read deflates.
    /// </summary>
    public DecompressionStream(System.IO.Stream stream, int bits, bool noHeader) {
        baseStream = stream;
        isRaw = false;
        state = new DeflateOptions();
        state.Deflate(bits, noHeader);
        state.NextIn = inputBuffer;
        state.NextInIndex = 0;
        state.AvailableIn = 0;
    }
    protected override void Dispose(bool disposing) {
        if (disposing) {
            // Disposing this stream also disposes the wrapped stream.
            FinishStream(true);
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Once only: marks the stream finished and, when asked, disposes of the wrapped stream.
    /// </summary>
    protected void FinishStream(bool disposeStream) {
        if (finished) {
            return;
        }
        finished = true;
        if (disposeStream) {
            baseStream.Dispose();
        }
    }
    /// <summary>
    /// Disposal that leaves the wrapped stream open.
    /// </summary>
    protected void DisposeCore(bool disposing) {
        if (disposing) {
            FinishStream(false);
        }
        base.Dispose(disposing);
    }
    public override int Read(byte[] buffer, int offset, int count) {
        ArrayGuard.CheckRange(buffer, offset, count);
        if (count == 0) {
            return 0;
        }
        // Output is written straight into the caller's buffer, starting at offset.
        state.NextOut = buffer;
        state.NextOutIndex = offset;
        state.AvailableOut = count;
        int result;
        do {
            // Input is refilled only when it is used up, and a read returning zero or less marks
            // the end of input.
            if (state.AvailableIn == 0 && !endOfInput) {
                state.NextInIndex = 0;
                state.AvailableIn = baseStream.Read(inputBuffer, 0, inputBuffer.Length);
                if (state.AvailableIn <= 0) {
                    state.AvailableIn = 0;
                    endOfInput = true;
                }
            }
            result = isRaw ? state.Inflate(flushMode) : state.Deflate(flushMode);
            // A -5 result after end of input is reported as end of stream, returning 0.
            if (endOfInput && result == -5) {
                return 0;
            }
            // Any result other than 0 or 1 throws an IOException carrying the state's message.
            if (result != 0 && result != 1) {
                throw new System.IO.IOException((isRaw ? StringTable.Get(2070987171) : StringTable.Get(2070987178)) + StringTable.Get(2070987096) + state.Message);
            }
            // At end of input or on result 1, a pass that produced nothing returns 0.
            if (endOfInput || result == 1) {
                if (state.AvailableOut == count) {
                    return 0;
                }
            }
        } while (state.AvailableOut == count && result == 0);
        return count - state.AvailableOut;
    }
    public override int ReadByte() {
        // End of stream gives -1, as the Stream contract requires.
        if (Read(singleByte, 0, 1) <= 0) {
            return -1;
        }
        return singleByte[0];
    }
}
