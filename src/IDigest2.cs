using System;

/// <summary>
/// A digest that takes input appended piece by piece.
/// </summary>
internal interface IDigest2
{
    /// <summary>Size of the digest output in bytes.</summary>
    int GetSize();

    void Append(byte[] input, int offset, int length);

    void Append(ReadOnlySpan<byte> input);
}
