using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Several Apply overloads return IByteBuffer so calls can be chained. The byte[] overloads return
/// plain arrays instead.
/// </summary>
internal interface IByteBuffer
{
    byte[] Apply(int index, byte[] data, int offset, int count);
    IByteBuffer Apply(int index, string text, byte[] data, int count);
    IByteBuffer Apply(int index, ReadOnlySpan<char> text, ReadOnlySpan<byte> data, int count);
    byte[] Apply(ByteSource source);
    void Apply(Span<byte> target);
    IByteBuffer Apply(int index, byte[] data, int count);
    IByteBuffer Apply(int index, ReadOnlySpan<byte> data, int count);
    /// <summary>
    /// This overload takes another IByteBuffer rather than raw bytes. Length gives that buffer's
    /// size.
    /// </summary>
    IByteBuffer Apply(int index, IByteBuffer other);
    int Length { get; }
}
