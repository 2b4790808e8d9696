using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Configure takes the direction and the key, and must come before any Transform call that depends
/// on them.
/// </summary>
internal interface IBlockTransform2
{
    void Configure(bool forEncryption, KeyInfo key);
    byte Transform(byte input);
    void Transform(byte[] input, int inputOffset, int length, byte[] output, int outputOffset);
    void Transform(ReadOnlySpan<byte> input, Span<byte> output);
}
