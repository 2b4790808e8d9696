using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Configure sets the direction and parameters, and the Encrypt and Decrypt overloads come after
/// it. The overloads that return int take a caller-supplied output array and offset.
/// </summary>
internal interface ICipherEngine2
{
    void Configure(bool forEncryption, CipherParameters parameters);
    int Encrypt(int length);
    int Decrypt(int length);
    byte[] Encrypt(byte[] input);
    byte[] Encrypt(byte[] input, int offset, int count);
    int Encrypt(byte[] input, byte[] output, int outputOffset);
    int Encrypt(byte[] input, int offset, int count, byte[] output, int outputOffset);
    byte[] Decrypt(byte[] input);
    byte[] Decrypt(byte[] input, int offset, int count);
    int Encrypt(byte[] output, int outputOffset);
    int Decrypt(byte[] input, byte[] output, int outputOffset);
    int Decrypt(byte[] input, int offset, int count, byte[] output, int outputOffset);
    void Reset();
}
