/// <summary>
/// Decompression state of a <see cref="DeflateOptions"/> stream: SharpZipLib's inflater over the
/// stream's input and output fields.
/// </summary>
internal sealed class hif
{
    private readonly DeflateOptions stream;
    private readonly ICSharpCode.SharpZipLib.Zip.Compression.Inflater inflater;
    private int inputEnd;

    internal hif(DeflateOptions stream, bool noWrap)
    {
        this.stream = stream;
        inflater = new ICSharpCode.SharpZipLib.Zip.Compression.Inflater(noWrap);
    }

    /// <summary>
    /// Returns 0, 1 at the end of the compressed data, -5 when no progress was possible, or -3
    /// for corrupt data (the reason in the stream's message).
    /// </summary>
    internal int Inflate(int flush)
    {
        if (stream.nextOut == null || (stream.nextIn == null && stream.availIn != 0))
        {
            return -2;
        }
        if (inflater.IsNeedingInput && stream.availIn > 0)
        {
            inflater.SetInput(stream.nextIn, stream.nextInIndex, stream.availIn);
            inputEnd = stream.nextInIndex + stream.availIn;
        }
        int before = stream.availIn;
        int produced;
        try
        {
            produced = inflater.Inflate(stream.nextOut, stream.nextOutIndex, stream.availOut);
        }
        catch (ICSharpCode.SharpZipLib.SharpZipBaseException ex)
        {
            stream.message = ex.Message;
            return -3;
        }
        if (stream.availIn > 0)
        {
            stream.availIn = inflater.RemainingInput;
            stream.nextInIndex = inputEnd - stream.availIn;
        }
        int consumed = before - stream.availIn;
        stream.totalIn += consumed;
        stream.nextOutIndex += produced;
        stream.availOut -= produced;
        stream.totalOut += produced;
        if (inflater.IsFinished)
        {
            return 1;
        }
        if (inflater.IsNeedingDictionary)
        {
            stream.message = "need dictionary";
            return 2;
        }
        if (produced == 0 && consumed == 0)
        {
            return -5;
        }
        return 0;
    }
}
