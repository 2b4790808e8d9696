using System;
using System.IO;

internal sealed class PacketCipher : IInitializable, ICipher
{
	private IByteStream _stream;
	private BlockCipherTransform _transform;
	private KeyBuffer _random;
	private byte[] _buffer;
	private int _packetSize;
	private int _bufferOffset;
	private byte[] _firstBlock;
	private byte[] _secondBlock;
	private int _blockCount;
	private readonly int _tagLength;
	private bool _forEncryption;
	private byte[] _counter;
	private byte[] _initialCounter;
	private byte[] _tag;
	private int _processed;
	private int _remaining;

	public PacketCipher(BlockCipherTransform transform, IByteStream stream, int tagLength, bool fixedPacketSize)
	{
		_transform = transform;
		_stream = stream;
		_tagLength = tagLength;
		// Fixed mode returns before the stream is checked, so a streaming source is accepted only
		// here.
		if (fixedPacketSize)
		{
			_packetSize = 188;
			return;
		}
		// A streaming source cannot supply a packet length, so it is rejected outright.
		if (NameIndexTable.IsStreaming(stream))
		{
			throw new ArgumentException(StringTable.Get(2071060558), StringTable.Get(2071060593));
		}
		_packetSize = NameIndexTable.GetLength(stream);
	}
}
