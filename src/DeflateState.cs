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

    // Sliding input window of the LZ match finder. window is the buffer, crc the offset of the
    // window start in it, size the buffer size, position the current byte, matchLength the first
    // byte not yet read from the stream, readPosition the position from which the next block must
    // be read, writePosition the last position that needs no move, previousLength and lookahead
    // how many bytes to keep before and after the current one, finished the end of the stream.

    /// <summary>Moves the bytes still needed to the front of the buffer.</summary>
    public void MoveBlock()
    {
        uint offset = crc + position - previousLength;
        if (offset > 0)
            offset--;
        uint count = crc + matchLength - offset;
        for (uint i = 0; i < count; i++)
            window[i] = window[offset + i];
        crc -= offset;
    }

    /// <summary>Fills the free end of the buffer from the stream.</summary>
    public virtual void ReadBlock()
    {
        if (finished)
            return;
        while (true)
        {
            int free = (int)(0 - crc + size - matchLength);
            if (free == 0)
                return;
            int read = stream.Read(window, (int)(crc + matchLength), free);
            if (read == 0)
            {
                readPosition = matchLength;
                if (crc + readPosition > writePosition)
                    readPosition = writePosition - crc;
                finished = true;
                return;
            }
            matchLength += (uint)read;
            if (matchLength >= position + lookahead)
                readPosition = matchLength - lookahead;
        }
    }

    /// <summary>Sizes the buffer to keep the given bytes before and after the current one, plus a reserve.</summary>
    public void Create(uint keepBefore, uint keepAfter, uint reserve)
    {
        previousLength = keepBefore;
        lookahead = keepAfter;
        uint blockSize = keepBefore + keepAfter + reserve;
        if (window == null || size != blockSize)
        {
            window = null;
            size = blockSize;
            window = new byte[size];
        }
        writePosition = size - keepAfter;
    }

    public void SetStream(Stream input)
    {
        stream = input;
    }

    public void ReleaseStream()
    {
        stream = null;
    }

    /// <summary>Starts at the beginning of the stream and reads the first block.</summary>
    public void Init()
    {
        crc = 0;
        position = 0;
        matchLength = 0;
        finished = false;
        ReadBlock();
    }

    /// <summary>Steps to the next byte, reading more input when the read limit is passed.</summary>
    public void MovePos()
    {
        position++;
        if (position > readPosition)
        {
            if (crc + position > writePosition)
                MoveBlock();
            ReadBlock();
        }
    }

    public byte GetIndexByte(int index)
    {
        return window[crc + position + index];
    }

    /// <summary>Length of the match at <paramref name="index"/> with the bytes <paramref name="distance"/> + 1 back, at most <paramref name="limit"/>.</summary>
    public uint GetMatchLen(int index, uint distance, uint limit)
    {
        if (finished && position + index + limit > matchLength)
            limit = matchLength - (uint)(position + index);
        distance++;
        uint start = crc + position + (uint)index;
        uint length = 0;
        while (length < limit && window[start + length] == window[start + length - distance])
            length++;
        return length;
    }

    public uint GetNumAvailableBytes()
    {
        return matchLength - position;
    }

    /// <summary>Shifts all positions down by <paramref name="subValue"/>.</summary>
    public void ReduceOffsets(int subValue)
    {
        crc += (uint)subValue;
        readPosition -= (uint)subValue;
        position -= (uint)subValue;
        matchLength -= (uint)subValue;
    }
}
