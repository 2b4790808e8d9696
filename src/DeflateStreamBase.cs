/*
 * Stream wrapper that pushes written bytes through a deflate or inflate codec held in
 * DeflateOptions and writes each output chunk to the wrapped stream. The direction is fixed at
 * construction, and inflating happens only when the options already carry an inflate state. Write
 * and Finish loop, resetting the output window on every pass, until the codec has taken all input
 * and left room in the window. Disposal runs FinishStream once, which ends the codec's output and
 * may dispose of the wrapped stream.
 */
using System.IO;

internal partial class DeflateStreamBase : StreamBase
{
    protected DeflateOptions options;
    protected int flushMode;
    protected bool deflating;
    protected Stream baseStream;
    protected bool isDisposed;
    /// <summary>
    /// Reused for every codec call. Its length caps how many bytes reach the wrapped stream in one
    /// Write.
    /// </summary>
    protected byte[] outputBuffer = new byte[4096];
    /// <summary>
    /// Lets WriteByte reuse Write without allocating a new array per byte.
    /// </summary>
    protected byte[] singleByte = new byte[1];

    /// <summary>
    /// Wraps a stream with default or given compression options
    /// </summary>
    /// <param name="stream">Stream to be wrapped</param>
    /// <param name="options">Options of the compression</param>
    public DeflateStreamBase(Stream stream, DeflateOptions options)
    {
        // A null options object is replaced with a new one, so callers may pass null.
        if (options == null)
            options = new DeflateOptions();

        // Options that carry neither state are given a deflate state, so such a stream compresses.
        if (options.InflateState == null && options.DeflateState == null)
            options.DeflateInit();

        baseStream = stream;
        // Only an existing inflate state selects inflating; every other case deflates.
        deflating = options.InflateState == null;
        this.options = options;
    }

    /// <summary>
    /// Always compresses, setting the codec up with the given level and noWrap.
    /// </summary>
    public DeflateStreamBase(Stream stream, int level, bool noWrap)
    {
        baseStream = stream;
        deflating = true;
        options = new DeflateOptions();
        options.DeflateInit(level, noWrap);
    }

    protected override void Dispose(bool disposing)
    {
        // Only Dispose(true) finishes the codec; Dispose(false) goes straight to the base class.
        if (disposing)
            FinishStream(true);

        base.Dispose(disposing);
    }

    /// <summary>
    /// Once only: ends the codec's output (flush 4 ends the stream), writes what it still holds
    /// and, when asked, disposes of the wrapped stream.
    /// </summary>
    protected void FinishStream(bool disposeStream)
    {
        // Keeps the codec's closing output from being written twice, for example if both Dispose
        // and bmic run.
        if (isDisposed)
            return;

        try
        {
            try
            {
                do
                {
                    options.NextOut = outputBuffer;
                    options.NextOutIndex = 0;
                    options.AvailableOut = outputBuffer.Length;

                    // Flush mode 4 ends the stream. Results 0 and 1 count as progress; any other
                    // result raises an IOException built from the codec's message.
                    int result = deflating ? options.Deflate(4) : options.Inflate(4);
                    if (result != 1 && result != 0)
                        throw new IOException((deflating ? StringTable.Get(2070987171) : StringTable.Get(2070987178)) + StringTable.Get(2070987096) + options.Message);

                    // The number of bytes produced is the window size minus the space left. For
                    // example, AvailableOut 96 after a pass means 4000 bytes are written.
                    int produced = outputBuffer.Length - options.AvailableOut;
                    if (produced > 0)
                        baseStream.Write(outputBuffer, 0, produced);
                }
                while (options.AvailableIn > 0 || options.AvailableOut == 0);

                Flush();
            }
            catch (IOException)
            {
            }
        }
        finally
        {
            // Set even after a failure, so any later call returns at once.
            isDisposed = true;
            if (disposeStream)
                baseStream.Dispose();
        }
    }

    /// <summary>
    /// Disposal that ends the codec's output but leaves the wrapped stream open.
    /// </summary>
    protected void bmic(bool disposing)
    {
        if (disposing)
            FinishStream(false);

        base.Dispose(disposing);
    }

    public override void Flush()
    {
        baseStream.Flush();
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        // Offset and count are checked against the buffer before anything reaches the codec.
        ArrayGuard.CheckRange(buffer, offset, count);

        if (count == 0)
            return;

        // The caller's array is handed to the codec in place and consumed during this call.
        options.NextIn = buffer;
        options.NextInIndex = offset;
        options.AvailableIn = count;

        do
        {
            options.NextOut = outputBuffer;
            options.NextOutIndex = 0;
            options.AvailableOut = outputBuffer.Length;

            // Only result 0 is accepted here, whereas the finishing loops also accept 1.
            if ((deflating ? options.Deflate(flushMode) : options.Inflate(flushMode)) != 0)
                throw new IOException((deflating ? StringTable.Get(2070987171) : StringTable.Get(2070987178)) + StringTable.Get(2070987096) + options.Message);

            baseStream.Write(outputBuffer, 0, outputBuffer.Length - options.AvailableOut);
        }
        while (options.AvailableIn > 0 || options.AvailableOut == 0);
    }

    public override void WriteByte(byte value)
    {
        singleByte[0] = value;
        Write(singleByte, 0, 1);
    }

    /// <summary>
    /// Drives the engine with the finish flag until all pending output is written, then flushes.
    /// </summary>
    public virtual void Finish()
    {
        // Unlike FinishStream, this does not set isDisposed, so a later Dispose runs the finishing
        // pass again.
        do
        {
            options.NextOut = outputBuffer;
            options.NextOutIndex = 0;
            options.AvailableOut = outputBuffer.Length;
            // If a pass fills all 4096 bytes, AvailableOut is 0 and the loop runs again to collect
            // the rest.
            int result = deflating ? options.Deflate(4) : options.Inflate(4);
            if (result != 1 && result != 0)
                throw new IOException((deflating ? StringTable.Get(2070987171) : StringTable.Get(2070987178)) + StringTable.Get(2070987096) + options.Message);
            int written = outputBuffer.Length - options.AvailableOut;
            if (written > 0)
                baseStream.Write(outputBuffer, 0, written);
        }
        while (options.AvailableIn > 0 || options.AvailableOut == 0);
        Flush();
    }
}
