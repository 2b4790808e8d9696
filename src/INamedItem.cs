using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

public interface INamedItem
{
    string GetName();
    void SetName(string name);
}
