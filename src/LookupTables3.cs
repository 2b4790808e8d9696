using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;
internal static class LookupTables3
{
	public static class Limits
	{
		public static readonly int MaxSize = 64;
	}

	public static readonly int PrehashSize = 64;

	public static readonly int PublicKeySize = 32;

	public static readonly int SecretKeySize = 32;

	public static readonly int SignatureSize = 64;

	private static readonly byte[] DomainPrefix = new byte[] { 83, 105, 103, 69, 100, 50, 53, 53, 49, 57, 32, 110, 111, 32, 69, 100, 50, 53, 53, 49, 57, 32, 99, 111, 108, 108, 105, 115, 105, 111, 110, 115 };

	private static readonly uint[] FieldPrime = new uint[] { 4294967277u, 4294967295u, 4294967295u, 4294967295u, 4294967295u, 4294967295u, 4294967295u, 2147483647u };

	private static readonly uint[] ConstantA = new uint[] { 1886001095u, 1339575613u, 1980447930u, 258412557u, 4199751722u, 3335272748u, 2013120334u, 2047061138u };

	private static readonly uint[] ConstantB = new uint[] { 2408966182u, 2955391682u, 2314519365u, 4036554738u, 95215573u, 959694547u, 2281846961u, 100422509u };

	private static readonly int[] ElementA = new int[] { 52811034, 25909283, 8072341, 50637101, 13785486, 30858332, 20483199, 20966410, 43936626, 4379245 };

	private static readonly int[] ElementB = new int[] { 40265304, 26843545, 6710886, 53687091, 13421772, 40265318, 26843545, 6710886, 53687091, 13421772 };

	private static readonly int[] ElementC = new int[] { 12052516, 1174424, 4087752, 38672185, 20040971, 21899680, 55468344, 20105554, 66708015, 9981791 };

	private static readonly int[] ElementD = new int[] { 66430571, 45040722, 4842939, 15895846, 18981244, 46308410, 4697481, 8903007, 53646190, 12474675 };

	private static readonly int[] ElementE = new int[] { 56195235, 47411844, 25868126, 40503822, 57364, 58321048, 30416477, 31930572, 57760639, 10749657 };

	private static readonly int[] ElementF = new int[] { 45281625, 27714825, 18181821, 13898781, 114729, 49533232, 60832955, 30306712, 48412415, 4722099 };

	private static readonly int[] ElementG = new int[] { 23454386, 55429651, 2809210, 27797563, 229458, 31957600, 54557047, 27058993, 29715967, 9444199 };

	private static readonly object SyncRoot = new object();

	/// <summary>
	/// These tables start out null. Code reading them must handle the case where they have not been
	/// filled yet.
	/// </summary>
	private static ThreeArrays[] PrecomputedBase = null;

	private static ThreeArrays[] PrecomputedExtra = null;

	private static int[] PrecomputedIndex = null;

	private struct FiveArrays
	{
		internal int[] First;

		internal int[] Second;

		internal int[] Third;

		internal int[] Fourth;

		internal int[] Fifth;
	}

	public sealed class IntArrayHolder
	{
		internal readonly int[] Values;

		internal IntArrayHolder(int[] values)
		{
			Values = values;
		}
	}

	private struct TwoArrays
	{
		internal int[] First;

		internal int[] Second;
	}

	private struct FourArrays
	{
		internal int[] First;

		internal int[] Second;

		internal int[] Third;

		internal int[] Fourth;
	}

	private struct ThreeArrays
	{
		internal int[] First;

		internal int[] Second;

		internal int[] Third;
	}

	private struct ArrayPair
	{
		internal int[] First;

		internal int[] Second;
	}

	private struct ArrayBlock
	{
		internal int[] First;

		internal int[] Second;

		internal int[] Third;

		internal int[] Fourth;
	}
}
/// <summary>
/// algorithms and secondarySource are required, but primarySource is stored as given and may be
/// null.
/// </summary>
internal sealed class ProviderSet : AdapterBase
{
	private readonly AlgorithmPair algorithms;

	private readonly DataSource2 primarySource;

	private readonly DataSource2 secondarySource;

	public ProviderSet(AlgorithmPair algorithms, DataSource2 primarySource, DataSource2 secondarySource)
	{
		if (algorithms == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071115056));
		}
		this.algorithms = algorithms;
		this.primarySource = primarySource;
		if (secondarySource == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071115055));
		}
		this.secondarySource = secondarySource;
	}
}
internal sealed partial class PacketReader : StreamBase3
{
	private sealed partial class LengthLimitedStream : StreamBase3
	{
		private readonly Stream input;

		private bool continueWithNext;

		private uint remaining;

		internal LengthLimitedStream(Stream input, bool continueWithNext, uint remaining)
		{
			this.input = input;
			this.continueWithNext = continueWithNext;
			this.remaining = remaining;
		}

		/// <summary>
		/// Each call reads from the current chunk only while bytes remain. When the chunk is used
		/// up and continueWithNext is set, it moves on to the next chunk. It returns -1 only after
		/// the last chunk is spent. If the wrapped stream ends before the declared length is
		/// reached, this throws instead of returning a short result.
		/// </summary>
		public override int ReadByte()
		{
			do
			{
				if (remaining > 0)
				{
					int result = input.ReadByte();
					if (result < 0)
					{
						throw new EndOfStreamException(StringTable.Get(2071106337));
					}
					remaining--;
					return result;
				}
			}
			while (continueWithNext && TryReadNextChunk());
			return -1;
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			ArrayGuard.ValidateRange(buffer, offset, count);
			while (true)
			{
				if (remaining > 0)
				{
					// Clamp the request to what is left of the current chunk so no read crosses
					// the declared length. For example, count 100 with remaining 40 reads at most
					// 40 bytes. The result is whatever one underlying read delivered, so callers
					// must loop for a full buffer.
					int num = (int)((uint)count < remaining ? ((uint)count) : remaining);
					int num2 = input.Read(buffer, offset, num);
					if (num2 < 1)
					{
						throw new EndOfStreamException(StringTable.Get(2071106337));
					}
					remaining -= (uint)num2;
					return num2;
				}
				// An exhausted chunk ends the read with 0 unless another chunk follows. The loop
				// then retries with the refilled remaining count.
				if (!continueWithNext || !TryReadNextChunk())
				{
					break;
				}
			}
			return 0;
		}

		/// <summary>
		/// Same rules as the array overload: reads are clamped to the current chunk, the stream
		/// throws on a premature end, and it continues into later chunks only when continueWithNext
		/// is set.
		/// </summary>
		public override int Read(Span<byte> buffer)
		{
			while (true)
			{
				if (remaining > 0)
				{
					int length = buffer.Length;
					// With a 100-byte span and 40 bytes remaining, only the first 40 bytes of the
					// span are offered to the wrapped stream.
					int num = (int)((uint)length < remaining ? ((uint)length) : remaining);
					int num2 = input.Read(buffer.Slice(0, num));
					if (num2 < 1)
					{
						throw new EndOfStreamException(StringTable.Get(2071106337));
					}
					remaining -= (uint)num2;
					return num2;
				}
				if (!continueWithNext || !TryReadNextChunk())
				{
					break;
				}
			}
			return 0;
		}

		/// <summary>
		/// Reads the length of the next part of a partial-length body. Returns false at the end of
		/// the input; clears continueWithNext once a final (non-partial) length is read.
		/// </summary>
		private bool TryReadNextChunk()
		{
			int length = ReadBodyLength(input, out bool partial);
			if (length < 0)
			{
				return false;
			}
			continueWithNext = partial;
			remaining = (uint)length;
			return true;
		}
	}

	private readonly Stream input;

	private bool hasPeekedByte;

	private int peekedByte;

	public PacketReader(Stream input)
		: base()
	{
		this.input = input;
	}

	/// <summary>
	/// A pending peeked byte is handed out once and then cleared. Without a pending byte, reads go
	/// straight to the wrapped stream.
	/// </summary>
	public override int ReadByte()
	{
		if (hasPeekedByte)
		{
			hasPeekedByte = false;
			return peekedByte;
		}
		return input.ReadByte();
	}

	/// <summary>
	/// While a peeked byte is pending, this returns at most that single byte even if count is
	/// larger, so callers must keep reading for the rest.
	/// </summary>
	public override int Read(byte[] buffer, int offset, int count)
	{
		if (!hasPeekedByte)
		{
			return input.Read(buffer, offset, count);
		}
		ArrayGuard.ValidateRange(buffer, offset, count);
		// A negative peeked value stands for end of input. It returns 0 and keeps the flag set, so
		// every later read also reports the end.
		if (peekedByte < 0)
		{
			return 0;
		}
		buffer[offset] = (byte)peekedByte;
		hasPeekedByte = false;
		return 1;
	}

	public override int Read(Span<byte> buffer)
	{
		if (!hasPeekedByte)
		{
			return input.Read(buffer);
		}
		// A peeked end of input keeps the flag set, so this and all later reads return 0.
		if (peekedByte < 0)
		{
			return 0;
		}
		buffer[0] = (byte)peekedByte;
		hasPeekedByte = false;
		return 1;
	}

	/// <summary>
	/// The reader owns the wrapped stream and disposes it along with itself.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			input.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The stream itself if it is a packet reader already, else a reader over it.
	/// </summary>
	internal static PacketReader xpi(Stream input)
	{
		return input as PacketReader ?? new PacketReader(input);
	}

	/// <summary>
	/// Reads one byte; the end of the input throws.
	/// </summary>
	internal byte ReadRequiredByte()
	{
		int value = ReadByte();
		if (value < 0)
		{
			throw new EndOfStreamException();
		}
		return (byte)value;
	}

	internal byte ReadOctet()
	{
		return ReadRequiredByte();
	}

	internal byte xpn()
	{
		return ReadRequiredByte();
	}

	/// <summary>
	/// Fills the buffer; the end of the input before it is full throws.
	/// </summary>
	internal void ReadFully(Span<byte> buffer)
	{
		while (!buffer.IsEmpty)
		{
			int read = Read(buffer);
			if (read < 1)
			{
				throw new EndOfStreamException();
			}
			buffer = buffer.Slice(read);
		}
	}

	internal void ReadFully(byte[] buffer)
	{
		ReadFully(buffer.AsSpan());
	}

	internal void xpl(byte[] buffer)
	{
		ReadFully(buffer.AsSpan());
	}

	/// <summary>
	/// Everything left in the input.
	/// </summary>
	internal byte[] ReadAll()
	{
		MemoryStream output = new MemoryStream();
		CopyTo(output);
		return output.ToArray();
	}

	internal byte[] xpj()
	{
		return ReadAll();
	}

	internal byte[] ReadBytes()
	{
		return ReadAll();
	}

	/// <summary>
	/// The tag of the next packet, read ahead without consuming it; Reserved at the end of the input.
	/// </summary>
	internal PacketTag xpo()
	{
		if (!hasPeekedByte)
		{
			peekedByte = input.ReadByte();
			hasPeekedByte = true;
		}
		if (peekedByte < 0)
		{
			return PacketTag.Reserved;
		}
		int header = peekedByte & 0x3f;
		return (peekedByte & 0x40) != 0 ? (PacketTag)header : (PacketTag)(header >> 2);
	}

	/// <summary>
	/// Skips marker packets and returns the tag of the packet after them.
	/// </summary>
	internal PacketTag xpq()
	{
		PacketTag tag;
		while ((tag = xpo()) == PacketTag.Marker)
		{
			ReadPacket();
		}
		return tag;
	}

	internal ConfigEntry xpp()
	{
		return ReadPacket();
	}

	internal ConfigEntry ReadEntry()
	{
		return ReadPacket();
	}

	internal DataObject ReadObject()
	{
		return ReadPacket();
	}

	/// <summary>
	/// Reads the next packet: its header (old or new format), then its body through a stream
	/// limited to the body length, read by the packet class of its tag. Null at the end of the
	/// input.
	/// </summary>
	internal ConfigEntry ReadPacket()
	{
		int header = ReadByte();
		if (header < 0)
		{
			return null;
		}
		if ((header & 0x80) == 0)
		{
			throw new IOException("invalid header encountered");
		}
		bool newFormat = (header & 0x40) != 0;
		PacketTag tag;
		int bodyLength;
		bool partial = false;
		if (newFormat)
		{
			tag = (PacketTag)(header & 0x3f);
			bodyLength = ReadBodyLength(this, out partial);
			if (bodyLength < 0)
			{
				throw new EndOfStreamException();
			}
		}
		else
		{
			tag = (PacketTag)((header & 0x3f) >> 2);
			switch (header & 0x3)
			{
				case 0:
					bodyLength = ReadRequiredByte();
					break;
				case 1:
					bodyLength = (ReadRequiredByte() << 8) | ReadRequiredByte();
					break;
				case 2:
					bodyLength = (ReadRequiredByte() << 24) | (ReadRequiredByte() << 16) | (ReadRequiredByte() << 8) | ReadRequiredByte();
					break;
				default:
					// Indeterminate length: the body runs to the end of the input.
					bodyLength = 0;
					partial = true;
					break;
			}
		}
		PacketReader body = bodyLength == 0 && partial
			? this
			: new PacketReader(new LengthLimitedStream(this, partial, (uint)bodyLength));
		switch (tag)
		{
			case PacketTag.PublicKeyEncryptedSession:
				return new PublicKeyEncryptedPacket(body, newFormat);
			case PacketTag.Signature:
				return new PublicKeyPacket(body, newFormat);
			case PacketTag.OnePassSignature:
				return new OnePassSignaturePacket(body, newFormat);
			case PacketTag.SecretKey:
				return new SecretKeyPacket(tag, body, newFormat);
			case PacketTag.CompressedData:
				return new EncodedDataPacket(body, newFormat);
			case PacketTag.LiteralData:
				return new LiteralDataPacket(body, newFormat);
			case PacketTag.Trust:
				return new ByteBuffer2(body, newFormat);
			case PacketTag.UserId:
				return new ByteArrayIdentifier(body, newFormat);
			case PacketTag.UserAttribute:
				return new AttributeCollection(body, newFormat);
			case PacketTag.SymmetricEncryptedIntegrityProtected:
				return new IntegrityProtectedPacket(body, newFormat);
			case PacketTag.AeadEncData:
				return new AeadEncryptedPacket(body, newFormat);
			case PacketTag.Padding:
				return new PaddingPacket(body, newFormat);
			default:
				// Other packets keep their body as a stream for the caller to read.
				return new Cursor(body, tag, newFormat);
		}
	}

	/// <summary>
	/// Reads a new-format body length: one byte below 192, two bytes up to 223, 255 and four
	/// bytes, or a partial length (a power of two) for 224 to 254. Returns -1 at the end of the
	/// input.
	/// </summary>
	private static int ReadBodyLength(Stream input, out bool partial)
	{
		partial = false;
		int first = input.ReadByte();
		if (first < 0)
		{
			return -1;
		}
		if (first < 192)
		{
			return first;
		}
		if (first <= 223)
		{
			return ((first - 192) << 8) + input.ReadByte() + 192;
		}
		if (first == 255)
		{
			return (input.ReadByte() << 24) | (input.ReadByte() << 16) | (input.ReadByte() << 8) | input.ReadByte();
		}
		partial = true;
		return 1 << (first & 0x1f);
	}
}
internal sealed class SourceHolder2 : VersionBase
{
	private readonly SessionHandle2 session;

	public SourceHolder2(SessionHandle2 session)
		: base()
	{
		this.session = ((session != null) ? session : throw new ArgumentNullException(StringTable.Get(2071055344)));
	}
}
internal sealed partial class NonNegativeInteger : EncoderBase
{
	private readonly BigInteger value;

	public BigInteger Value => value;

	public NonNegativeInteger(PacketReader reader)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071105817));
		}
		value = ReadValue(reader, false);
	}

	/// <summary>
	/// Zero is accepted and only negative values are rejected, so Value is always zero or greater.
	/// </summary>
	public NonNegativeInteger(BigInteger value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071105812));
		}
		if (value.GetSign() < 0)
		{
			throw new ArgumentException(StringTable.Get(2071105795), StringTable.Get(2071105837));
		}
		this.value = value;
	}

	internal override void Encode(System.IO.Stream output)
	{
		WriteValue(output, value);
	}
}
internal partial class BufferedTextReader : IDisposable
{
	private readonly TextReader reader;

	private readonly MemoryStream buffer;

	private readonly StreamWriter writer;

	private readonly Stack<int> markStack = new Stack<int>();

	public BufferedTextReader(TextReader reader)
		: base()
	{
		this.reader = reader ?? throw new ArgumentNullException(StringTable.Get(2071002060));
		// The writer writes into this in-memory buffer, not into the source reader.
		buffer = new MemoryStream();
		writer = new StreamWriter((Stream)buffer);
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
internal sealed partial class OperationBuilder : IResettable
{
	private sealed partial class ChunkStep : OperationStep
	{
		internal SubkeyBlock subkeyBlock;

		internal bool useSubkey;

		internal byte[][] chunks;

		internal ChunkStep(SubkeyBlock subkeyBlock, bool useSubkey)
		{
			this.subkeyBlock = subkeyBlock;
			this.useSubkey = useSubkey;
		}
	}

	private sealed partial class ContextStep : OperationStep
	{
		private readonly BufferedReaderBase reader;

		internal ContextStep(SymmetricAlgorithm2 algorithm, BufferedReaderBase reader, CodeBase code)
		{
			this.algorithm = algorithm;
			this.reader = reader;
			this.code = code;
		}
	}

	private abstract class OperationStep : AttributeBase
	{
		protected byte[] data;

		protected SymmetricAlgorithm2 algorithm;

		protected CodeBase code;

		public abstract void ProcessPayload(byte[] payload, KeyBuffer keyBuffer);
	}

	private readonly List<OperationStep> steps = new List<OperationStep>();

	private CompressionStream compressionStream;

	private TransformStream transformStream;

	private PacketWriter writer;

	private bool primaryOption;

	private bool secondaryOption;

	private EncryptionSettings settings;

	private readonly SymmetricAlgorithm2 algorithm;

	private readonly KeyBuffer keyBuffer;

	public OperationBuilder(SymmetricAlgorithm2 algorithm)
	{
		this.algorithm = algorithm;
		keyBuffer = RandomFactory.CreateDefault();
	}

	public OperationBuilder(SymmetricAlgorithm2 algorithm, bool primaryOption)
	{
		this.algorithm = algorithm;
		this.primaryOption = primaryOption;
		keyBuffer = RandomFactory.CreateDefault();
	}

	public OperationBuilder(SymmetricAlgorithm2 algorithm, KeyBuffer keyBuffer)
	{
		this.algorithm = algorithm;
		this.keyBuffer = keyBuffer ?? throw new ArgumentNullException(StringTable.Get(2071109056));
	}

	public OperationBuilder(SymmetricAlgorithm2 algorithm, bool primaryOption, KeyBuffer keyBuffer)
	{
		this.algorithm = algorithm;
		this.keyBuffer = keyBuffer ?? throw new ArgumentNullException(StringTable.Get(2071109119));
		this.primaryOption = primaryOption;
	}

	public OperationBuilder(SymmetricAlgorithm2 algorithm, KeyBuffer keyBuffer, bool secondaryOption)
	{
		this.algorithm = algorithm;
		this.keyBuffer = keyBuffer ?? throw new ArgumentNullException(StringTable.Get(2071109098));
		this.secondaryOption = secondaryOption;
	}
}
internal sealed partial class CqaWrapper : IConverter
{
	protected readonly CurvePoint point;

	public CqaWrapper(CurvePoint point)
		: base()
	{
		this.point = point;
	}
}
internal sealed class CqaHolder : AdapterBase
{
	private CurvePoint point;

	public CurvePoint Value => point;

	public CqaHolder(CurvePoint point)
		: base()
	{
		this.point = point;
	}
}
internal readonly partial struct HashAlgorithm : IUnitSystem<HashAlgorithm>, IUnitProvider
{
	public static readonly Descriptor5<HashAlgorithm> FirstUnit = new Descriptor5<HashAlgorithm>((ShortCode)58, TextTables.Get(376455772), TextTables.Get(1859149976));

	public static readonly Descriptor5<HashAlgorithm> SecondUnit = new Descriptor5<HashAlgorithm>((ShortCode)59, TextTables.Get(1991590993), TextTables.Get(1594889627), 0.10471975511965978, 0);

	public string DisplayName => TextTables.Get(1094530126);

	public override string ToString()
	{
		return DisplayName;
	}
}
internal sealed partial class NameConstants : NamedDefinitionBase
{
	private sealed partial class SignedCodeHolder : ITransformer
	{
		private readonly Entry entry;

		private readonly sbyte code;

		internal SignedCodeHolder(Entry entry, sbyte code)
		{
			this.entry = entry;
			this.code = code;
		}
	}

	internal static readonly string DefaultName = StringTable.Get(2071052303);
}
internal abstract class Resources2
{
	/// <summary>
	/// Static initializers run in the order written, so each parent node must be declared before
	/// the children that call Branch on it. Reordering them would call Branch on a null field.
	/// </summary>
	public static readonly DataNode RootNode = new DataNode(StringTable.Get(2071114898));

	public static readonly DataNode RootChild1 = RootNode.Branch(StringTable.Get(2071172170));

	public static readonly DataNode RootChild2 = RootNode.Branch(StringTable.Get(2071172210));

	public static readonly DataNode RootChild3 = RootNode.Branch(StringTable.Get(2071172202));

	public static readonly DataNode RootChild4 = RootNode.Branch(StringTable.Get(2071172194));

	public static readonly DataNode RootChild5 = RootNode.Branch(StringTable.Get(2071172114));

	public static readonly DataNode RootChild6 = RootNode.Branch(StringTable.Get(2071172107));

	public static readonly DataNode RootChild7 = RootNode.Branch(StringTable.Get(2071172600));

	public static readonly DataNode RootChild8 = RootNode.Branch(StringTable.Get(2071175109));

	public static readonly DataNode RootChild9 = RootNode.Branch(StringTable.Get(2071114894));

	public static readonly DataNode GroupB = new DataNode(StringTable.Get(2071144534));

	public static readonly DataNode GroupC = new DataNode(StringTable.Get(2071114887));

	public static readonly DataNode GroupD = new DataNode(StringTable.Get(2071114922));

	public static readonly DataNode GroupE = new DataNode(StringTable.Get(2071114847));

	public static readonly DataNode GroupF = new DataNode(StringTable.Get(2071114831));

	public static readonly DataNode GroupFChild1 = GroupF.Branch(StringTable.Get(2071172322));

	public static readonly DataNode GroupFChild1Child = GroupFChild1.Branch(StringTable.Get(2071172456));

	public static readonly DataNode GroupFChild2 = GroupF.Branch(StringTable.Get(2071172210));

	public static readonly DataNode GroupFChild2A = GroupFChild2.Branch(StringTable.Get(2071172518));

	public static readonly DataNode GroupFChild2B = GroupFChild2.Branch(StringTable.Get(2071172447));

	public static readonly DataNode GroupFChild2C = GroupFChild2.Branch(StringTable.Get(2071172436));

	public static readonly DataNode GroupFChild2D = GroupFChild2.Branch(StringTable.Get(2071172429));

	public static readonly DataNode GroupFChild3 = GroupF.Branch(StringTable.Get(2071172122));

	public static readonly DataNode GroupFChild4 = GroupF.Branch(StringTable.Get(2071144257));

	public static readonly DataNode GroupFChild4A = GroupFChild4.Branch(StringTable.Get(2071172322));

	public static readonly DataNode GroupFChild4B = GroupFChild4.Branch(StringTable.Get(2071172274));

	/// <summary>
	/// These aliases point to the same node instances as GroupFChild4A and GroupFChild4B, not to
	/// copies.
	/// </summary>
	public static readonly DataNode GroupFChild4AAlias = GroupFChild4A;

	public static readonly DataNode GroupFChild4BAlias = GroupFChild4B;

	public static readonly DataNode GroupT = new DataNode(StringTable.Get(2071114867));
}
internal abstract class ValueSlot
{
	private readonly int size;

	private Type valueType;

	public abstract object GetValue();

	public abstract void SetValue(object value);

	public abstract ValueSlot Merge(ValueSlot other);

	public abstract ValueSlot Duplicate();

	protected ValueSlot(int numberOfBytes)
	{
		size = numberOfBytes;
	}
}
internal static partial class RsaKeyCache
{
	/// <summary>
	/// 65537 is 2^16 + 1, the usual RSA public exponent.
	/// </summary>
	private static readonly LargeNumber PublicExponent = LargeNumber.ValueOf(65537ul);

	private static readonly byte[] keyBytes = CreateKeyBytes();

	private static BufferedView cachedView;

	private static bool initialized;

	private static readonly object syncRoot = new object();
}
internal abstract class ParameterSet3
{
	private readonly int first;

	private readonly int second;

	private readonly int third;

	private readonly int fourth;

	private readonly int fifth;

	internal ParameterSet3(int first, int second, int third, int fourth, int fifth)
	{
		this.first = first;
		this.second = second;
		this.third = third;
		this.fourth = fourth;
		this.fifth = fifth;
	}

	internal abstract ElementCodec CreateCodec();

	internal abstract int ComputeLengthA();

	internal abstract int ComputeLengthB();
}
internal sealed class EmptyText2 : CharacteristicValue
{
	public override string ToString()
	{
		return new StringBuilder().ToString();
	}
}
internal sealed class ServicePair3
{
	private readonly IndirectValue value;

	private readonly ICipher3 cipher;

	public ServicePair3(IndirectValue value, ICipher3 cipher)
	{
		this.value = value;
		this.cipher = cipher;
	}
}
internal abstract class SampleBase : ProtocolElement
{
	private string name;

	[XmlAttribute]
	[CategoryAttribute("Data")]
	[DescriptionAttribute("The unique name of the A2LXCP_NAMEDNODE.")]
	public sealed override string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}
}
internal sealed class EncodingContext
{
	public static readonly int Stage0 = 0;

	public static readonly int Stage1 = 10;

	public static readonly int Stage2 = 20;

	public static readonly int Stage3 = 30;

	public static readonly int Stage4 = 40;

	public static readonly int Stage5 = 50;

	public static readonly int Stage6 = 60;

	public static readonly int Stage7 = 70;

	private string participantId;

	private char[] password;

	private IByteStream digest;

	private readonly KeyBuffer random;

	private readonly BigInteger p;

	private readonly BigInteger q;

	private readonly BigInteger g;

	private string partnerId;

	private BigInteger x1;

	private BigInteger x2;

	private BigInteger gx1;

	private BigInteger gx2;

	private BigInteger gx3;

	private BigInteger gx4;

	private BigInteger b;

	private int state;

	/// <summary>
	/// All five arguments are required, and an empty password is rejected.
	/// </summary>
	public EncodingContext(string participantId, char[] password, CurveParameters parameters, IByteStream digest, KeyBuffer random)
	{
		Guard.NotNull(participantId, StringTable.Get(2071071673));
		Guard.NotNull(password, StringTable.Get(2071071661));
		Guard.NotNull(parameters, StringTable.Get(2071071580));
		Guard.NotNull(digest, StringTable.Get(2071071572));
		Guard.NotNull(random, StringTable.Get(2071071553));
		if (password.Length == 0)
		{
			throw new ArgumentException(StringTable.Get(2071071602));
		}
		this.participantId = participantId;
		// The password is copied, so later changes to the caller's array, such as clearing it, do
		// not affect this context.
		this.password = new char[password.Length];
		Array.Copy(password, this.password, password.Length);
		p = parameters.GetP();
		q = parameters.GetQ();
		g = parameters.GetG();
		this.digest = digest;
		this.random = random;
		// Every new context starts at Stage0. The stage constants are spaced by 10 (0, 10, … 70),
		// and state only ever holds one of them.
		state = Stage0;
	}
}
internal sealed class CompositeKey3 : ValueObjectBase
{
	private readonly ProfileDescriptor profile;

	private readonly byte[] firstKey;

	private readonly byte[] secondKey;

	public CompositeKey3(ProfileDescriptor profile, byte[] firstKey, byte[] secondKey)
	{
		this.profile = profile;
		this.firstKey = firstKey;
		this.secondKey = secondKey;
	}

	/// <summary>
	/// Equality compares the profile and the contents of both key arrays, not the array references,
	/// so two instances built from equal bytes are equal.
	/// </summary>
	public override bool Equals(object obj)
	{
		if ((object)this == obj)
		{
			return true;
		}
		CompositeKey3 other = obj as CompositeKey3;
		if (other == null)
		{
			return false;
		}
		return object.Equals(profile, other.profile) && ArrayHelper.AreEqual(firstKey, other.firstKey) && ArrayHelper.AreEqual(secondKey, other.secondKey);
	}

	/// <summary>
	/// The hash combines the same three parts that Equals compares, keeping equal keys in the same
	/// bucket. The step is num = 31 * num + part, applied first for firstKey and then for
	/// secondKey.
	/// </summary>
	public override int GetHashCode()
	{
		int num = HashHelper.ComputeHashCode(profile);
		num = 31 * num + ArrayHelper.ComputeHashCode(firstKey);
		num = 31 * num + ArrayHelper.ComputeHashCode(secondKey);
		return num;
	}
}
public sealed partial class NativeMemoryBlock : ICloneable, IDisposable
{
	private uint id;

	private int length;

	private bool ownsMemory;

	private nint pointer;

	private RecordKind kind;

	private IRecord record;

	private long timestamp;

	/// <summary>
	/// The bytes at source are copied into a newly allocated block of length bytes, so later
	/// changes at source do not show up here.
	/// </summary>
	internal NativeMemoryBlock(uint id, int length, nint source, bool ownsMemory)
	{
		Set(id);
		Set(length);
		Set(Marshal.AllocHGlobal(GetLength()));
		ByteOrder2.Copy(GetPointer(), source, (uint)length);
		Set(ownsMemory);
	}

	/// <summary>
	/// The list is passed by ref and cleared after its bytes are copied into native memory. Callers
	/// get it back empty. A zero-length list allocates but skips the copy.
	/// </summary>
	internal NativeMemoryBlock(IRecord record, uint id, ref List<byte> data)
	{
		Set(RecordKind.DATA);
		Set(record);
		Set(id);
		Set(data.Count);
		Set(Marshal.AllocHGlobal(GetLength()));
		Set(true);
		if (GetLength() > 0)
		{
			Marshal.Copy(data.ToArray(), 0, GetPointer(), GetLength());
		}
		data.Clear();
	}

	public NativeMemoryBlock(uint id, uint length, RecordKind kind)
	{
		Set(id);
		Set(kind);
		Set((int)length);
		Set(Marshal.AllocHGlobal(GetLength()));
		Set((byte)255);
	}

	public override string ToString()
	{
		object[] array = new object[6];
		array[0] = GetKind();
		array[1] = GetId();
		array[2] = GetLength();
		// A checksum is computed only over memory this block owns. Otherwise 0 is shown in its
		// place.
		array[3] = (OwnsMemory() ? ((uint)CrcTables.Compute(GetPointer(), 0, GetLength())) : 0u);
		array[4] = (OwnsMemory() ? StringTable.Get(2071399701) : StringTable.Get(2071399779));
		array[5] = ((GetRecord() != null && GetRecord().IsModified()) ? StringTable.Get(2071399723) : StringTable.Get(2071399739));
		return string.Format(Resources3.GetMemoryBlockFormat(), array);
	}

	/// <summary>
	/// The clone gets its own native allocation holding a copy of the bytes. The record, kind and
	/// timestamp are carried over, and the record is the same instance, not a copy.
	/// </summary>
	public object Clone()
	{
		uint blockId = GetId();
		int blockLength = GetLength();
		NativeMemoryBlock copy = new NativeMemoryBlock(blockId, blockLength, GetPointer(), OwnsMemory());
		copy.Set(GetRecord());
		copy.Set(GetKind());
		copy.Set(GetTimestamp());
		return copy;
	}

	/// <summary>
	/// Suppressing finalization after Release means the native memory is not handled a second time
	/// by a finalizer.
	/// </summary>
	public void Dispose()
	{
		Release();
		GC.SuppressFinalize(this);
	}
}
internal sealed class ByteBuffer
{
	private readonly KeyPair keyPair;

	public ByteBuffer(KeyPair keyPair)
	{
		this.keyPair = ((keyPair != null) ? keyPair : throw new ArgumentNullException(StringTable.Get(2071121325)));
	}
}
internal sealed class CopiedBytesSegment : ChannelAdapter
{
	internal byte[] Payload;

	public CopiedBytesSegment(CurveProfile profile, byte[] payload)
		: base(true, profile)
	{
		Payload = ArrayHelper.Clone(payload);
	}
}
internal sealed class SizeConstants : ConstantsBase
{
	/// <summary>
	/// With TableSize 1376, QuarterSize is 344 and SixteenthSize is 86.
	/// </summary>
	private static readonly int TableSize = 1376;

	private static readonly int QuarterSize = TableSize / 4;

	private static readonly int SixteenthSize = TableSize / 16;
}
internal sealed partial class FormattedArrayDescriber : CharacteristicValue
{
	public override string ToString()
	{
		// The output starts with a header that includes the unit name only when one is set.
		StringBuilder stringBuilder = new StringBuilder(string.IsNullOrEmpty(UnitName) ? StringTable.Get(2071421324) : (StringTable.Get(2071421412) + UnitName + StringTable.Get(2071421334)));
		if (RawValue is string[])
		{
			string[] array = GetTextValues();
			for (int i = 0; i < array.Length; i++)
			{
				stringBuilder.Append(array[i] + StringTable.Get(2071054359));
				// After every 8th value, the trailing separator character is replaced with a line
				// break. For example, 10 values print 8 on the first line and 2 on the second.
				if ((i + 1) % 8 == 0)
				{
					stringBuilder.Remove(stringBuilder.Length - 1, 1);
					stringBuilder.Append('\n');
				}
			}
		}
		else
		{
			double[] array2 = GetNumericValues();
			// Invariant culture keeps the decimal point the same whatever the user's locale. The
			// number of decimals comes from Precision.
			NumberFormatInfo format = CultureInfo.InvariantCulture.NumberFormat;
			string format2 = string.Format(StringTable.Get(2071412139), Precision);
			for (int i = 0; i < array2.Length; i++)
			{
				stringBuilder.Append(array2[i].ToString(format2, format) + StringTable.Get(2071054359));
				if ((i + 1) % 8 == 0)
				{
					stringBuilder.Remove(stringBuilder.Length - 1, 1);
					stringBuilder.Append('\n');
				}
			}
		}
		// Drops the one character left after the last value, whether that is a separator or a line
		// break.
		stringBuilder.Remove(stringBuilder.Length - 1, 1);
		return stringBuilder.ToString();
	}
}
internal sealed class ByteArrayPair
{
	private readonly byte[] first;

	private readonly byte[] second;

	private readonly IByteStream stream;

	private int position;

	private int offset;

	public ByteArrayPair(byte[] first, byte[] second, IByteStream stream)
	{
		this.first = first;
		this.second = second;
		this.stream = stream;
	}
}
/// <summary>
/// XmlInclude lets XmlSerializer read and write these derived types where a base type is declared,
/// such as items in SoftwareSystems.
/// </summary>
[XmlInclude(typeof(ShortNamedSpec))]
[XmlInclude(typeof(SoftwareComponent))]
[XmlInclude(typeof(SwInstanceTree))]
[XmlInclude(typeof(ComponentGroup))]
[XmlInclude(typeof(FeatureLink))]
[XmlInclude(typeof(DataElement))]
[XmlInclude(typeof(CalibrationParameter))]
[XmlInclude(typeof(NamedValueList))]
[XmlInclude(typeof(CalibrationEntry))]
internal sealed class SoftwareSystemsDocument
{
	[XmlAttribute]
	public string Id;

	[XmlAttribute("CREATOR-VERSION")]
	public string CreatorVersion;

	[XmlElement("SHORT-NAME")]
	public string ShortName;

	/// <summary>
	/// A member equal to its DefaultValue is left out of the XML by XmlSerializer, so a null Note
	/// or Label writes no element.
	/// </summary>
	[DefaultValue(null)]
	public string Note;

	[DefaultValue(null)]
	public string Label;

	[XmlArray("SW-SYSTEMS")]
	[XmlArrayItem("SW-SYSTEM")]
	[DefaultValue(null)]
	public List<ShortNamedSpec> SoftwareSystems;

	internal SoftwareSystemsDocument(string shortName, string id, string creatorVersion, string note)
	{
		Label = StringTable.Get(2071422556);
		ShortName = shortName;
		Id = id;
		CreatorVersion = creatorVersion;
		// An empty note stays null, so no empty element is written for it.
		if (!string.IsNullOrEmpty(note))
		{
			Note = note;
		}
	}
}
internal sealed partial class FormattedQuantity : DescribedItem3
{
	private readonly string text;

	public FormattedQuantity(int code, string text)
		: base(FormatCode(code), (DtcOrigin)8388864, (Severity)0)
	{
		this.text = text;
	}

	public FormattedQuantity(int code, string text, Severity severity)
		: base(FormatCode(code), (DtcOrigin)8388864, severity)
	{
		this.text = text;
	}

	/// <summary>
	/// A custom formatter supplied through formatProvider takes priority over all built-in formats.
	/// </summary>
	public override string ToString(string format, IFormatProvider formatProvider)
	{
		if (formatProvider != null)
		{
			ICustomFormatter customFormatter = formatProvider.GetFormat(GetType()) as ICustomFormatter;
			if (customFormatter != null)
			{
				return customFormatter.Format(format, this, formatProvider);
			}
		}
		if (format == StringTable.Get(2071181150))
		{
			return TextTables2.Get(1990301525) + Code;
		}
		if (format == StringTable.Get(2071177485))
		{
			return FormatCode() + Description;
		}
		if (format == StringTable.Get(2071181142))
		{
			return StatusText.Describe(Status);
		}
		// Any other format falls through to the full form. The code and description part is added
		// only when at least one of them is non-empty, and the status part only when Status is not
		// zero.
		string result = TextTables2.Get(466766320) + Code;
		if (!string.IsNullOrEmpty(FormatCode()) || !string.IsNullOrEmpty(Description))
		{
			result = result + TextTables2.Get(200317429) + FormatCode() + Description;
		}
		if (Status != 0)
		{
			result = result + TextTables2.Get(931421703) + StatusText.Describe(Status) + TextTables2.Get(1718095835);
		}
		return result;
	}
}
internal sealed partial class CloneableEntry : TaggedResourceSet, IRecord, ICloneable, IDisposable
{
	private string name = StringTable.Get(2071421643);

	private byte width = 32;

	private Kind kind = Kind.CM32S;

	public CloneableEntry(string name, SortedItemList items)
		: base(name, items)
	{
	}

	/// <summary>
	/// Only name and Address are set on the clone beyond what the constructor passes. width and
	/// kind keep their field initial values of 32 and Kind.CM32S.
	/// </summary>
	public override object Clone()
	{
		CloneableEntry clone = new CloneableEntry(GetName(), GetItems());
		clone.name = name;
		clone.Address = Address;
		return clone;
	}
}
internal sealed partial class ValueWrapper3 : ITypedValue
{
	private readonly InnerValue inner;

	public static readonly int ModeZero = 0;

	public static readonly int ModeOne = 1;

	public static readonly int ModeTwo = 2;

	public DataNode Type => NodeTypes.WrappedValue;

	public AdapterBase Value => inner;

	public ValueWrapper3(InnerValue inner)
		: base()
	{
		this.inner = inner;
	}
}
internal sealed class StateBuffers
{
	internal sealed class BlockState
	{
		internal readonly byte[] BufferA;

		internal readonly byte[] BufferB;

		internal readonly uint[] Words;

		internal readonly byte[] BytesA;

		internal readonly byte[] BytesB;

		internal readonly byte[] Extra;

		internal BlockState(BlockConfig config)
		{
			BufferA = new byte[config.LookupLength];
			BufferB = new byte[config.LookupLength];
			Words = new uint[config.BlockCount];
			BytesA = new byte[config.KeyOffset];
			BytesB = new byte[config.HalfLength];
			// Extra is allocated only for a positive OutputOffset and is null otherwise, so users
			// must check it before access.
			if (config.OutputOffset > 0)
			{
				Extra = new byte[config.OutputOffset];
			}
			else
			{
				Extra = null;
			}
		}
	}

	internal readonly byte[] ScratchA;

	internal readonly byte[] ScratchB;

	internal readonly BlockState[] Blocks;

	/// <summary>
	/// One BlockState is created per word, and each one has its own buffers, sized from the same
	/// config.
	/// </summary>
	internal StateBuffers(BlockConfig config)
	{
		// ScratchA's length is rounded up from twice the word count by BlockMath.RoundUp. ScratchB
		// always uses the fixed default size.
		ScratchB = new byte[BlockConfig.DefaultSize];
		ScratchA = new byte[BlockMath.RoundUp(config.WordCount * 2)];
		Blocks = new BlockState[config.WordCount];
		for (int i = 0; i < Blocks.Length; i++)
		{
			Blocks[i] = new BlockState(config);
		}
	}
}
internal sealed partial class ConfigurationTable : ProtocolElement
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed partial class ConfigEntry
	{
		private byte index;

		private uint address;

		private byte size;

		private byte mode;

		private byte flags;

		public ConfigEntry(byte index, uint address, byte size, byte mode, byte flags)
		{
			Index = index;
			Address = address;
			Size = size;
			Mode = mode;
			Flags = flags;
		}
	}

	private byte version;

	private List<ConfigEntry> entries;
}
internal sealed class Header22
{
	private readonly KeyMaterial publicKey;

	private readonly KeyMaterial privateKey;

	/// <summary>
	/// Checks run in order. The public key must be present and non-private, and the private key
	/// must be present and private. Swapping the two arguments fails with an ArgumentException.
	/// </summary>
	public Header22(KeyMaterial publicKey, KeyMaterial privateKey)
	{
		if (publicKey == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071096937));
		}
		if (publicKey.IsPrivate())
		{
			throw new ArgumentException(StringTable.Get(2071108540), StringTable.Get(2071096932));
		}
		if (privateKey == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071096851));
		}
		if (!privateKey.IsPrivate())
		{
			throw new ArgumentException(StringTable.Get(2071108580), StringTable.Get(2071096846));
		}
		this.publicKey = publicKey;
		this.privateKey = privateKey;
	}
}
