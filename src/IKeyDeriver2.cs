using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IKeyDeriver2
{
    byte[] DeriveKey(int length, byte[] secret, byte[] salt);
}
