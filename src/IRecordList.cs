using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IRecordList
{
    int GetCount();
    FingerprintSource GetItem(int index);
    FingerprintSource GetItemAt(int index);
}
