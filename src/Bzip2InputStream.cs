using System;
using System.Collections.Generic;
using System.IO;

internal partial class Bzip2InputStream
{
    /// <summary>
    /// The decoder of the compressed blocks: SharpZipLib's bzip2 stream, over the header this
    /// stream has already checked followed by the rest of the input.
    /// </summary>
    private ICSharpCode.SharpZipLib.BZip2.BZip2InputStream decoder;

    private static int[][] CreateMatrix(int rows, int columns)
    {
        int[][] matrix = new int[rows][];
        for (int i = 0; i < rows; i++)
        {
            matrix[i] = new int[columns];
        }
        return matrix;
    }

    /// <summary>
    /// Starts decoding and prepares the first byte; an empty stream ends at once.
    /// </summary>
    private void InitializeBlock()
    {
        MemoryStream data = new MemoryStream();
        data.Write(new byte[] { 66, 90, 104, (byte)(48 + blockSize) }, 0, 4);
        input.CopyTo(data);
        data.Position = 0;
        decoder = new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(data);
        state = 1;
        NextByte();
    }

    private void NextByte()
    {
        currentByte = decoder.ReadByte();
        if (currentByte < 0)
        {
            endReached = true;
        }
    }

    private void HandleState1()
    {
        NextByte();
    }

    private void HandleState2()
    {
        NextByte();
    }

    private void HandleState3()
    {
        NextByte();
    }

    private void HandleState4()
    {
        NextByte();
    }

    private void Release(bool disposing)
    {
        decoder?.Dispose();
        decoder = null;
        input?.Dispose();
    }
}

internal partial class Bzip2InputStream : StreamBase3
{
	private int indexA;

	private int indexB;

	private int blockSize;

	private int registerA;

	private int registerB;

	private int indexC;

	private int[] indexTable;

	private byte[] byteTable;

	private readonly KeyTable table = new KeyTable();

	private byte[] symbolMap = new byte[256];

	/// <summary>
	/// The selector list has a fixed capacity, and the block header must not declare more selectors
	/// than this.
	/// </summary>
	private byte[] selectors = new byte[18002];

	private int[] counts = new int[256];

	/// <summary>
	/// There are six tables with 21 slots each; limits, bases and minimumLengths are all indexed by
	/// table number.
	/// </summary>
	private int[][] limits = CreateMatrix(6, 21);

	private int[][] bases = CreateMatrix(6, 21);

	/// <summary>
	/// Each of the six permutation rows holds 258 entries, one per symbol the row can address.
	/// </summary>
	private int[][] permutations = CreateMatrix(6, 258);

	private int[] minimumLengths = new int[6];

	private System.IO.Stream input;

	private bool endReached;

	/// <summary>
	/// A value of -1 means no byte is buffered yet.
	/// </summary>
	private int currentByte = -1;

	private int state;

	private int value1;

	private int value2;

	private int position;

	private int value3;

	private int value4;

	private int value5;

	private int value6;

	private int value7;

	private int value8;

	private int value9;

	private int value10;

	private int value11;

	private int value12;

	public Bzip2InputStream(System.IO.Stream stream)
	{
		byteTable = null;
		indexTable = null;
		input = stream;
		registerB = 0;
		registerA = 0;
		int num = input.ReadByte();
		int num2 = input.ReadByte();
		int num3 = input.ReadByte();
		int num4 = input.ReadByte();
		// Only the last of the four header reads is checked for end of stream. A shorter input
		// returns -1 there, so one check covers every case where the header is cut short.
		if (num4 < 0)
		{
			throw new System.IO.EndOfStreamException();
		}
		// The first three bytes must match the fixed stream signature and the fourth must be an
		// ASCII digit from '1' to '9' (49 to 57). Anything else is rejected before any block
		// buffer is allocated.
		if (num != 66 || num2 != 90 || num3 != 104 || num4 < 49 || num4 > 57)
		{
			throw new System.IO.IOException(StringTable.Get(2071002326));
		}
		// The block size level is the digit's value. For example, '9' (57) minus 48 gives 9.
		blockSize = num4 - 48;
		// Each level stands for 100000 entries, so level 9 sizes both tables at 900000 elements.
		// These arrays are the largest allocation this stream makes.
		int num5 = 100000 * blockSize;
		byteTable = new byte[num5];
		indexTable = new int[num5];
		position = 0;
		// This runs last because it depends on the tables and the position set just above.
		InitializeBlock();
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		ArrayGuard.CheckRange(buffer, offset, count);
		int num = 0;
		// Bytes are copied one at a time until count is filled or ReadByte reports end of stream.
		// A short read therefore means the end of the data, and a read at the end returns 0.
		while (num < count)
		{
			int num2 = ReadByte();
			if (num2 < 0)
			{
				break;
			}
			buffer[offset + (num++)] = (byte)num2;
		}
		return num;
	}

	public override int ReadByte()
	{
		// Once the end has been reached, every later call returns -1 without touching the state
		// machine.
		if (endReached)
		{
			return -1;
		}
		// The byte returned is the one already prepared by the previous step. The state handler
		// then advances to the next byte, so a read always stays one byte ahead of the caller.
		int result = currentByte;
		switch (state)
		{
		case 1:
			HandleState1();
			break;
		case 2:
			HandleState2();
			break;
		case 3:
			HandleState3();
			break;
		case 4:
			HandleState4();
			break;
		// Only states 1 to 4 are valid. Any other value means the decoder's internal state is
		// broken, and the stream refuses to guess.
		default:
			throw new System.InvalidOperationException();
		}
		return result;
	}

	protected override void Dispose(bool disposing)
	{
		// Owned resources are released only on an explicit dispose, not when a finalizer runs.
		if (disposing)
		{
			Release(true);
		}
		base.Dispose(disposing);
	}
}
