using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Configure must come before Process. Process returns an int count.
/// </summary>
internal interface IBlockProcessor2
{
    void Configure(bool forEncryption, CipherParameters parameters);
    int Process(byte[] input, int inputOffset, byte[] output, int outputOffset);

    /// <summary>Block size in bytes.</summary>
    int GetBlockSize();
}
