using System;
using System.Collections.Generic;

/// <summary>
/// Holds a non-empty list of entries, optionally paired one-to-one with payloads, plus an index
/// that is set exactly when payloads are present.
/// </summary>
internal sealed class SegmentSet2
{
    private readonly IList<ValueEntry> entries;
    private readonly IList<byte[]> payloads;
    private readonly int index;
    private SegmentSet2(IList<ValueEntry> entries, IList<byte[]> payloads, int index)
    {
        // At least one entry is required; a null or empty list is rejected.
        if (entries == null || entries.Count < 1) throw new ArgumentException(StringTable.Get(2070975375), StringTable.Get(2070975401));
        // When payloads are given, there must be one payload per entry so the two lists can be
        // read by the same position.
        if (payloads != null && entries.Count != payloads.Count) throw new ArgumentException(StringTable.Get(2070975396), StringTable.Get(2070975340));
        // Payloads and a non-negative index go together. Payloads with index -1 are rejected, and
        // so is a null payload list with index 0 or more.
        if (payloads != null != index >= 0) throw new ArgumentException(StringTable.Get(2070975259), StringTable.Get(2070975284));
        this.entries = entries; this.payloads = payloads; this.index = index;
    }
    /// <summary>
    /// One segment: its id, its header, its code table and the buffer holding its bytes.
    /// </summary>
    internal sealed class Segment
    {
        internal readonly int id;
        internal readonly SegmentHeader header;
        internal readonly short[] codes;
        internal readonly IByteBuffer buffer;
        internal Segment(int id, SegmentHeader header, short[] codes, IByteBuffer buffer)
        { this.id = id; this.header = header; this.codes = codes; this.buffer = buffer; }
    }
    /// <summary>
    /// A batch of segments in parallel arrays. The count field is mutable and can be smaller than
    /// the arrays.
    /// </summary>
    internal sealed class SegmentBlock
    {
        internal readonly SegmentHeader[] headers;
        internal readonly short[] codes;
        internal readonly IByteBuffer[] buffers;
        internal int count;
        internal SegmentBlock(SegmentHeader[] headers, short[] codes, IByteBuffer[] buffers, int count)
        { this.headers = headers; this.codes = codes; this.buffers = buffers; this.count = count; }
    }
}
