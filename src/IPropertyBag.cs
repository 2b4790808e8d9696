using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IPropertyBag
{
    Dictionary<string, int> GetProperties();
    object GetProperty(string name);
}
