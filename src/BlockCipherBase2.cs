using System;

abstract class BlockCipherBase2 : TableCipherBase
{
    public int GetBlockSize() => BlockSize;
    internal abstract int[] GenerateWorkingKey(byte[] key);
    /// <summary>
    /// Block size in bytes, shared by all subclasses; 16 bytes is four 32-bit words.
    /// </summary>
    protected static readonly int BlockSize = 16;
    protected bool initialised;
    protected int[] RoundKeys;
    protected int Rounds;
    protected int KeyWords;
    protected int BlockWords;
    protected int keyLength;
    internal abstract void TransformBlock(ReadOnlySpan<byte> input, Span<byte> output);
    internal abstract void ProcessBlock(ReadOnlySpan<byte> input, Span<byte> output);
}
