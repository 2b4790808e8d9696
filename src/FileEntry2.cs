using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class FileEntry2
{
    internal int index;
    private DateTime created;
    public DateTime modified;
    private byte[] content;
    private int size;
    private int attributes;
    public string name;
    public string path;
}
