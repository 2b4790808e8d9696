/*
 * Base for a record-based secure channel that runs either over caller streams or over internal
 * byte queues. The parameterless constructor creates an input and an output queue stream and hands
 * both to the StreamTransformer. The stream constructor passes the caller's streams and leaves
 * those two fields null. State flags are volatile, syncRoot is shared with other code in the
 * assembly, and subclasses must handle alerts.
 */
using System.Collections.Generic;
using System.IO;
// The record buffers: byte queues, and the streams over them that a channel without caller streams
// reads from (randomSource, a byte queue input stream) and writes to (CryptoBufferPool).
using ByteQueue = Org.BouncyCastle.Tls.ByteQueue;
using CryptoBufferPool = Org.BouncyCastle.Tls.ByteQueueOutputStream;

internal abstract class SecureChannelBase : ProtocolHandlerBase
{
	internal readonly StreamTransformer recordLayer;

	internal IStreamSession pendingState;

	private MessageQueue messageQueue;

	private volatile bool isClosed;

	private volatile bool isFailed;

	private volatile bool isClosing;

	private volatile bool isBlocking = true;

	private volatile bool isReadable;

	private volatile bool isWritable;

	private volatile bool isHandshaking;

	private volatile int pendingCount;

	private readonly ByteQueue applicationQueue = new ByteQueue(0);

	/// <summary>
	/// An alert record is two bytes, level and description, so this queue starts sized for one
	/// alert.
	/// </summary>
	private readonly ByteQueue alertQueue = new ByteQueue(2);

	private readonly ByteQueue handshakeQueue = new ByteQueue(0);

	internal readonly object syncRoot = new object();

	private int currentState = -1;

	protected KeyBlob keyExchange;

	protected CertificateData certificateInfo;

	protected IByteBuffer serverHello;

	protected byte[] sessionId;

	protected int epoch = -1;

	protected IDictionary<int, byte[]> readKeys;

	protected IDictionary<int, byte[]> writeKeys;

	protected short cipherSuite;

	protected bool isResumed;

	protected bool isSecure;

	protected bool isRenegotiating;

	protected readonly bool usesStreams;

	protected readonly Org.BouncyCastle.Tls.ByteQueueInputStream randomSource;

	protected readonly CryptoBufferPool cryptoBuffer;

	protected SecureChannelBase()
	{
		// usesStreams records which constructor ran.
		usesStreams = false;
		randomSource = new Org.BouncyCastle.Tls.ByteQueueInputStream();
		cryptoBuffer = new CryptoBufferPool();
		// The transformer is built last, after the two queue streams it reads and writes exist.
		recordLayer = new StreamTransformer(this, randomSource, cryptoBuffer);
	}

	public SecureChannelBase(Stream input, Stream output)
	{
		usesStreams = true;
		// With caller streams, randomSource and cryptoBuffer stay null, so code must check
		// usesStreams before touching them.
		randomSource = null;
		cryptoBuffer = null;
		recordLayer = new StreamTransformer(this, input, output);
	}

	protected abstract void ProcessAlert(short alertLevel, AlertDescription description);
}
