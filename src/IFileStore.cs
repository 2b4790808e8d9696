using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IFileStore
{
    IList<FileEntry2> ListFiles();
    void SaveFile(string name, byte[] data, string folder);
    void SaveFile(string name, Stream data, string folder);
    void SaveFile(string name, string text);
    void SaveFile(string name, byte[] data);
    void Rename(string oldName, string newName);
}
