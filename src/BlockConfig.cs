/// <summary>
/// The sizes a block state's buffers are made from (BufferTable, HashBuffers, StateBuffers read
/// them): lanes, the key offset, words a block, lookup, half and output lengths.
/// </summary>
internal sealed class BlockConfig
{
    internal int LaneCount { get; init; }

    internal int KeyOffset { get; init; }

    internal int BlockCount { get; init; }

    internal int LookupLength { get; init; }

    internal int HalfLength { get; init; }

    internal int OutputOffset { get; init; }

    internal int WordCount { get; init; }
}
