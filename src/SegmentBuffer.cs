using System;
using System.IO;

internal sealed class SegmentBuffer : ICipher
{
	private readonly AddressBase _address;
	private readonly IByteStream _stream;
	private readonly int _blockSize;
	private bool _initialized;

	public SegmentBuffer(AddressBase address, IByteStream stream)
	{
		_address = address ?? throw new ArgumentNullException(StringTable.Get(2071061821));
		_stream = stream ?? throw new ArgumentNullException(StringTable.Get(2071061800));
		// The block size is read once here, so later calls see the value the stream had at
		// construction.
		_blockSize = stream.GetBlockSize();
	}
}
