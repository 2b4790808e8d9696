using System;

/// <summary>
/// A keyed block transform that consumes input and reports its sizes: the MACs and modes that the
/// observing streams feed what passes through them.
/// </summary>
internal abstract class BlockTransformBase
{
    /// <summary>Size of one block in bytes.</summary>
    public abstract int GetBlockSize();

    /// <summary>Size of the output buffer in bytes.</summary>
    public abstract int GetBufferSize();

    /// <summary>Takes in one byte.</summary>
    public abstract void Write(byte input);

    /// <summary>Takes in <paramref name="length"/> bytes from <paramref name="input"/>.</summary>
    public abstract void Read(byte[] input, int offset, int length);

    /// <summary>Takes in the bytes of <paramref name="input"/>.</summary>
    public abstract void Read(ReadOnlySpan<byte> input);
}
