/*
 * Carries the input and output buffers, their positions and counts, running totals and a message
 * for a zlib-style stream, and hands itself to a DeflateEngine for compression or an hif for
 * decompression. An init method must run before Deflate or Inflate, which otherwise return -2
 * without touching the buffers. The engines read and advance the public buffer fields, so callers
 * set NextIn, AvailableIn, NextOut and AvailableOut before each call.
 */
using System.IO.Compression;
using System.Text.Json.Serialization;

internal sealed class DeflateOptions
{
    public DeflateOptions()
    {
    }

    public byte[] nextIn;

    public int nextInIndex;

    public int availIn;

    public long totalIn;

    public byte[] nextOut;

    public int nextOutIndex;

    public int availOut;

    public long totalOut;

    public string message;

    internal DeflateEngine deflateState;

    internal hif inflateState;

    internal int dataType;

    internal bfe checksum = new bfe();

    public long adler;

    public byte[] NextIn { get => nextIn; set => nextIn = value; }

    public int NextInIndex { get => nextInIndex; set => nextInIndex = value; }

    public int AvailableIn { get => availIn; set => availIn = value; }

    public byte[] NextOut { get => nextOut; set => nextOut = value; }

    public int NextOutIndex { get => nextOutIndex; set => nextOutIndex = value; }

    public int AvailableOut { get => availOut; set => availOut = value; }

    public string Message => message;

    internal DeflateEngine DeflateState => deflateState;

    internal DeflateEngine DeflaterState => deflateState;

    internal hif InflateState => inflateState;

    internal hif InflaterState => inflateState;

    /// <summary>
    /// Sets the stream up for compression at the default level with the zlib wrapper.
    /// </summary>
    public int DeflateInit()
    {
        return DeflateInit(-1, false);
    }

    public int DeflateInit(int level, bool noWrap)
    {
        // Each call replaces any earlier engine, so state from a previous compression run is
        // dropped.
        deflateState = new DeflateEngine();
        return deflateState.Init(this, level, noWrap);
    }

    public int Deflate(int level, bool noWrap)
    {
        return DeflateInit(level, noWrap);
    }

    /// <summary>
    /// Sets the stream up for decompression of zlib-wrapped data.
    /// </summary>
    public int InitializeInflater()
    {
        inflateState = new hif(this, false);
        return 0;
    }

    public int Deflate(int flush)
    {
        if (deflateState == null)
        {
            // Returns -2, zlib's stream-error code, until DeflateInit has created the engine.
            return -2;
        }
        return deflateState.Deflate(flush);
    }

    public int Inflate(int flush)
    {
        if (inflateState == null)
        {
            // Same guard for decompression: InitializeInflater must run first.
            return -2;
        }
        return inflateState.Inflate(flush);
    }
}
