/// <summary>
/// A message digest: takes input in blocks, then writes its output and starts over.
/// </summary>
internal interface IByteStream
{
    /// <summary>Size of the digest output in bytes.</summary>
    int GetSize();

    /// <summary>Size of the digest output in bytes, as the MAC and KDF code asks for it.</summary>
    int __nd27dc53fd8f90f0db6269986();

    /// <summary>Size of the digest output in bytes, as the key-wrapping code asks for it.</summary>
    int GetLength();

    /// <summary>Size of the internal block in bytes.</summary>
    int GetBlockSize();

    void BlockUpdate(byte[] input, int offset, int length);

    /// <summary>Writes the digest output at <paramref name="offset"/>, resets, returns the bytes written.</summary>
    int Read(byte[] output, int offset);

    void Reset();
}
