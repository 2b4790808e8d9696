using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal class DeflateState
{
    public uint crc;
    public byte[] window;
    public uint size;
    private uint readPosition;
    private uint writePosition;
    private uint lookahead;
    public uint matchLength;
    private uint previousLength;
    private Stream stream;
    private bool finished;
    public uint position;
}
