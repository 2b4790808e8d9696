using System;
using System.IO;

internal sealed partial class CipherStreamHolder : IDisposable
{
	private readonly DataNode _node;
	private readonly Stream _stream;

	public CipherStreamHolder(DataNode node, Stream stream, int bufferSize)
	{
		_node = node;
		// Only the chunked wrapper is stored, so this holder never touches the caller's stream
		// directly.
		_stream = new ChunkedStream(stream, bufferSize);
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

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

internal sealed class ResourceReleaser2 : DecompressionStream
{
	protected override void Dispose(bool disposing)
	{
		DisposeCore(disposing);
	}
}

internal sealed partial class CipherState3
{
	private readonly byte[] _primary;
	private readonly byte[] _secondary;
	internal readonly CipherSchedule Params;
	internal readonly CipherContext Context;
	internal readonly byte[] Output;

	internal CipherState3(CipherSchedule schedule, byte[] primary, byte[] secondary)
	{
		_primary = primary;
		_secondary = secondary;
		Params = schedule;
		Context = new CipherContext(schedule);
		FixedBlock2 block = new FixedBlock2();
		// The block holds rounds minus one, then a 64-bit zero, before it is handed to Process.
		block.Append((uint)(schedule.rounds - 1));
		block.Append(0ul);
		byte[] output = null;
		// With no primary key there is no Output, and Output stays null.
		if (primary != null)
		{
			output = new byte[schedule.keyLength];
			Process(primary, 0u, schedule.stepCount, secondary, block, output, 0);
		}
		Output = output;
	}
}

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
