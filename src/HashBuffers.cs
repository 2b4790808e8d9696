#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class HashBuffers
{
    internal HashBuffers(BlockConfig config)
    {
        this.StateWords = new uint[config.BlockCount];
        this.ByteBuffer = new byte[config.KeyOffset];
        this.WorkWords = new uint[config.BlockCount];
    }

    internal readonly uint[] StateWords;

    internal readonly byte[] ByteBuffer;

    internal readonly uint[] WorkWords;
}
