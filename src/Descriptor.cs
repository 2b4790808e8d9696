using System;

internal sealed partial class Descriptor
{
    private readonly byte[] data;
    private readonly DescriptorEntry[] entries;
    private readonly short version;
    public Descriptor(short version, byte[] data, DescriptorEntry[] entries)
    {
        // A non-null data array must have a length the codec tables accept. Null data skips this
        // check.
        if (data != null && !CodecTables.IsValidLength(data.Length)) throw new ArgumentException(StringTable.Get(2070986508), StringTable.Get(2070986540));
        var certificates = entries;
        // Null elements in entries are rejected.
        if (CodecTables.ContainsNull(certificates)) throw new ArgumentException(StringTable.Get(2070985947), StringTable.Get(2070985969));
        // The data is cloned, but the entries array is stored without copying.
        this.data = CodecTables.Clone(data);
        this.entries = entries;
        this.version = version;
    }
    public Descriptor(byte[] data, DescriptorEntry[] entries)
        : this(0, data, entries)
    {
    }

    /// <summary>
    /// One entry for each codec, with no data.
    /// </summary>
    public Descriptor(IPayloadCodec[] codecs)
        : this(0, null, System.Array.ConvertAll(codecs, codec => new DescriptorEntry(codec)))
    {
    }

    public int Length
    {
        get
        {
            return entries.Length;
        }
    }
    private static readonly IPayloadCodec[] EmptyCodecs = new IPayloadCodec[0];
    private static readonly DescriptorEntry[] EmptyEntries = new DescriptorEntry[0];
    /// <summary>
    /// Shared empty instances, so callers need not allocate descriptors with no entries.
    /// </summary>
    public static readonly Descriptor Empty = new Descriptor(EmptyCodecs);
    public static readonly Descriptor EmptyWithData = new Descriptor(CodecTables.EmptyBytes, EmptyEntries);
    public sealed class Builder
    {
        private short version;
        /// <summary>
        /// The limit starts unbounded at int.MaxValue.
        /// </summary>
        private int limit = int.MaxValue;
        public Builder()
        {
        }
    }
}
