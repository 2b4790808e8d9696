/*
 * Holds one byte array per lane, each sized to the config's KeyOffset, plus a Cursor that starts
 * at 0 and a LastIndex that starts at -1.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class BufferTable
{
    internal BufferTable(BlockConfig config)
    {
        Buffers = new byte[config.LaneCount][];
        for (var i = 0; i < config.LaneCount; i++)
        {
            Buffers[i] = new byte[config.KeyOffset];
        }

        Cursor = 0;
        LastIndex = -1;
    }

    internal byte[][] Buffers;

    internal int Cursor;

    internal int LastIndex;
}
