using System.IO.Compression;
using System.Text.Json.Serialization;

/// <summary>
/// Stream state for compression: input and output positions, counts and a running checksum.
/// </summary>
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

    internal uf deflateState;

    internal hif inflateState;

    internal int dataType;

    internal bfe checksum = new bfe();

    public long adler;
}
