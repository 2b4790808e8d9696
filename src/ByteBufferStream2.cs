/*
 * Wraps a byte array with a start offset, a fill length, a capacity and flags for growth, writing
 * and openness, in the manner of a memory stream. One of three constructors sets these fields, and
 * Dispose clears the open, write and growth flags without releasing the array.
 */
using System;

internal sealed class ByteBufferStream2 : BufferCursorBase, IDisposable
{
    private byte[] buffer;
    private int position;
    private int origin;
    private int length;
    private int capacity;
    private bool expandable;
    private bool writable;
    private bool isOpen;
    private bool exposable;

    /// <summary>
    /// Starts an empty buffer that can grow and be written. Length stays 0 and only capacity
    /// reflects the size. A capacity of 0 gives an empty array.
    /// </summary>
    public ByteBufferStream2(int capacity)
    {
        if (capacity < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        buffer = new byte[capacity];
        this.capacity = capacity;
        expandable = true;
        writable = true;
        position = 0;
        isOpen = true;
    }

    /// <summary>
    /// Uses the caller's array itself rather than a copy, so later changes to data show through.
    /// The whole array counts as filled. Because expandable keeps its default of false, the buffer
    /// cannot grow past data.Length.
    /// </summary>
    public ByteBufferStream2(byte[] data, bool writable)
    {
        if (data == null)
        {
            throw new ArgumentNullException();
        }
        buffer = data;
        length = data.Length;
        capacity = data.Length;
        this.writable = writable;
        position = 0;
        isOpen = true;
    }

    public ByteBufferStream2(byte[] data, int index, int count, bool writable)
    {
        if (data == null)
        {
            throw new ArgumentNullException();
        }
        if (index < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        // Written as data.Length - index rather than index + count so that large values cannot
        // overflow int before the test. For example, a 10-byte array with index 2 allows count up
        // to 8.
        if (data.Length - index < count)
        {
            throw new ArgumentException();
        }
        buffer = data;
        origin = index;
        position = index;
        // Length and capacity here are end offsets within the array, not counts. Index 2 with
        // count 5 gives position 2 and length 7.
        length = capacity = index + count;
        this.writable = writable;
        expandable = false;
        isOpen = true;
    }

    /// <summary>
    /// Closes the cursor the way a memory stream closes: no further writes or growth. The array
    /// is kept.
    /// </summary>
    public void Dispose()
    {
        isOpen = false;
        writable = false;
        expandable = false;
    }
}
