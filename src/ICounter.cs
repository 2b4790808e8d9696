using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface ICounter
{
    long Value { get; }
    void Increment();
    void Add(int value);
    void Add(byte[] data);
    void Add(byte[] data, int offset, int count);
}
