using System.Collections.Generic;
internal sealed class ClientBinder
{
    private readonly DataNode node;
    private readonly ProviderWrapper provider;
    private readonly IPositionTracker tracker;
    public ClientBinder(SecureBuffer buffer)
    {
        node = (DataNode)buffer.GetElement();
        provider = ProviderWrapper.GetInstance(buffer.GetElement().GetKey());
        tracker = (IPositionTracker)buffer.GetElement();
    }
}
internal sealed partial class DomainParameters2 : KeyInfo
{
    private readonly Org.BouncyCastle.Math.BigInteger p;
    private readonly Org.BouncyCastle.Math.BigInteger q;
    private readonly Org.BouncyCastle.Math.BigInteger g;
    private readonly ByteKey validation;
    public DomainParameters2(Org.BouncyCastle.Math.BigInteger p, Org.BouncyCastle.Math.BigInteger q, Org.BouncyCastle.Math.BigInteger g, ByteKey validation)
    {
        // p, q and g are required. validation may be null.
        if (p == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071036891));
        }
        if (q == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071036886));
        }
        if (g == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071036877));
        }
        this.p = p;
        this.q = q;
        this.g = g;
        this.validation = validation;
    }
    public override bool Equals(object obj)
    {
        // Same reference is equal without comparing the parameters.
        if (obj == (object)this)
        {
            return true;
        }
        DomainParameters2 other = obj as DomainParameters2;
        if (other != null)
        {
            return IsEqual(other);
        }
        return false;
    }
    public override int GetHashCode()
    {
        // The validation value does not enter the hash. Two instances with equal p, q and g always
        // hash alike.
        return p.GetHashCode() ^ q.GetHashCode() ^ g.GetHashCode();
    }
}
internal sealed class ProviderWrapper4 : AdapterBase, ICertificateStore
{
    private readonly AdapterBase inner;
    public ProviderWrapper4(HeaderInfo header)
    {
        inner = header ?? throw new System.ArgumentNullException(StringTable.Get(2071191961));
    }
    public ProviderWrapper4(ByteStreamReader reader)
    {
        // Tag 0 marks a reader source and tag 1 a binding source. Both are wrapped with false as
        // the first argument.
        inner = new CertificateKeyValue(false, 0, (AdapterBase)reader);
    }
    public ProviderWrapper4(RecordBinding binding)
    {
        inner = new CertificateKeyValue(false, 1, (AdapterBase)binding);
    }
    public AdapterBase ID
    {
        get
        {
            return inner;
        }
    }
}
internal sealed partial class AuthenticatedCipher2 : BlockCipherBase, IAuthCipher
{
    private readonly TableCipherBase cipher;
    private readonly BlockBase random;
    internal readonly byte[] Nonce;
    internal readonly byte[] Tag;
    private readonly AuthenticatedCipher2.CipherState firstState;
    private readonly AuthenticatedCipher2.CipherState secondState;
    private AuthenticatedCipher2.BlockState firstBlock;
    private AuthenticatedCipher2.BlockState secondBlock;
    private bool initialised;
    private byte[] lastKey;
    private byte[] lastNonce;
    private int bufferOffset;
    [System.Obsolete("Will be removed")]
    public AuthenticatedCipher2(TableCipherBase cipher, BlockBase random)
    {
        Nonce = new byte[BlockSize];
        Tag = new byte[BlockSize];
        // The wrapped cipher must use the same 16-byte block, because Nonce, Tag and the state
        // buffers are all sized from BlockSize.
        if (cipher.GetBlockSize() != BlockSize)
        {
            throw new System.ArgumentException(StringTable.Get(2071046459) + BlockSize + StringTable.Get(2071175793));
        }
        // A null random source is replaced with a new one, so the field is never null.
        if (random == null)
        {
            random = SecureRandomFactory.Create();
        }
        this.cipher = cipher;
        this.random = random;
        firstState = new CipherState(this);
        secondState = new CipherState(this);
    }
    /// <summary>
    /// Static readonly fields are initialised in declaration order. BlockSize must stay above
    /// HalfBlockSize and MaxLength, which read it; moved below them, they would see 0.
    /// </summary>
    private static readonly int BlockSize = 16;
    private static readonly int HalfBlockSize = BlockSize >> 1;
    private static readonly int NonceSize = 12;
    private static readonly int MaxLength = 2147483639 - BlockSize;
    private static readonly byte HighBit = 128;
    private static readonly byte ReductionConstant = 225;
    private static readonly int PhaseOne = 1;
    private static readonly int PhaseTwo = 2;
    private sealed class CipherState
    {
        private readonly byte[] buffer = new byte[AuthenticatedCipher2.BlockSize];
        private readonly byte[] single = new byte[1];
        private int offset;
        private ulong length;
        private readonly AuthenticatedCipher2 owner;
        internal CipherState(AuthenticatedCipher2 owner)
        {
            this.owner = owner;
        }
    }
}
internal sealed class TaggedWrapper2 : AdapterBase, ICertificateStore
{
    private readonly int tag;
    private readonly AdapterBase inner;
    private TaggedWrapper2(AdapterBase inner, int tag)
    {
        this.tag = tag;
        // A null inner throws, so Type always describes an existing wrapped value.
        this.inner = inner ?? throw new System.ArgumentNullException(StringTable.Get(2071173295));
    }
    public int Type
    {
        get
        {
            return tag;
        }
    }
}
internal sealed class SharedCounter : Measurement
{
    private readonly string name;
    public SharedCounter(string name)
    {
        this.name = name;
        // Names are shared across instances. The first instance for a name creates its slot at 0,
        // and later instances reuse it. A null name makes the dictionary throw.
        if (!ExpressionParser.Variables.ContainsKey(name))
        {
            ExpressionParser.Variables.Add(name, 0);
        }
    }
    public override double Value
    {
        get
        {
            // Reads the live shared value on every access, so changes made elsewhere under this
            // name show up here.
            return ExpressionParser.Variables[name];
        }
    }
}
internal sealed class PacketBuffer : BlockBuffer
{
    private readonly int blockSize;
    public PacketBuffer(IBlockCipher2 cipher)
    {
        // Only these two source types are accepted. The cipher must also derive from
        // TableCipherBase, or the cast below throws InvalidCastException.
        if (!(cipher is BlockBuffer4) && !(cipher is DelegatingSource))
        {
            throw new System.ArgumentException(StringTable.Get(2071046756));
        }
        stream = cipher;
        blockSize = ((TableCipherBase)cipher).GetBlockSize();
        // Holds two blocks. For example, a 16-byte block gives a 32-byte buffer.
        buffer = new byte[blockSize * 2];
        position = 0;
    }
}
internal sealed class ParameterPair : AdapterBase
{
    private readonly ProviderWrapper first;
    private readonly ProviderWrapper second;
    public ParameterPair(ProviderWrapper first, ProviderWrapper second)
    {
        if (first == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071173684));
        }
        // first is stored before second is checked, but a null second still aborts construction.
        this.first = first;
        if (second == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071173667));
        }
        this.second = second;
    }
}
internal sealed class RegistryCache
{
    private System.Collections.Generic.Dictionary<ParameterSet5, SessionEntry> entries;
    private object syncRoot = new object();
    public RegistryCache()
    {
    }
}
internal sealed partial class RequestHandler2
{
    private readonly short code;
    private readonly object value;
    public RequestHandler2(short code, object value)
    {
        // The pair is validated before either field is set, so an instance never holds an invalid
        // code/value pair.
        if (!IsValid(code, value))
        {
            throw new System.ArgumentException(StringTable.Get(2070986201), StringTable.Get(2070986231));
        }
        this.code = code;
        this.value = value;
    }
}
internal sealed class ProtocolSession3 : Key2
{
    private readonly bool isClient;
    private int state;
    private readonly BitBuffer bits = new BitBuffer();
    private static readonly byte[] EmptyBlock = new byte[15];
    private readonly BitCollector collector = new BitCollector();
    public ProtocolSession3(bool isClient)
    {
        this.isClient = isClient;
    }
}
internal sealed class Message
{
    private readonly Org.BouncyCastle.Math.BigInteger third;
    private readonly Org.BouncyCastle.Math.BigInteger first;
    private readonly Org.BouncyCastle.Math.BigInteger second;
    private readonly int length;
    public Message(Org.BouncyCastle.Math.BigInteger first, Org.BouncyCastle.Math.BigInteger second, Org.BouncyCastle.Math.BigInteger third, int length)
    {
        this.first = first;
        this.third = third;
        this.second = second;
        this.length = length;
    }
}
internal sealed class SequenceNumberSource : SequenceBase2
{
    /// <summary>
    /// Starts at the largest ulong. Under unchecked arithmetic, adding one wraps this to 0.
    /// </summary>
    private ulong lastSequence = 18446744073709551615UL;
    internal SequenceNumberSource(DataNode2 parent, long start, DataNode2 target) : base(parent, start, target)
    {
    }
}
internal sealed class SourceHolder4 : BlockCipherTransform
{
    private readonly ControlSource source;
    public SourceHolder4(ControlSource source)
    {
        this.source = source;
    }
}
internal sealed class KeyMaterial6 : ParseResult, IKeyHolder
{
    protected readonly byte[] KeyData;
    protected readonly IByteBuffer KeyHandle;
    protected readonly int Rounds;
    public KeyMaterial6(byte[] data, IByteBuffer handle, int rounds)
    {
        KeyData = ArrayHelper.Clone(data);
        KeyHandle = handle;
        Rounds = rounds;
    }
    public IByteBuffer Key
    {
        get
        {
            return KeyHandle;
        }
    }
}
internal sealed class EntryBucket
{
    private byte id;
    private bool enabled;
    private System.Collections.Generic.List<SampleReading> readings = new System.Collections.Generic.List<SampleReading>();
    public EntryBucket(byte id, bool enabled)
    {
        this.id = id;
        this.enabled = enabled;
    }
}
internal sealed class ShuffleTables : ChaCha20Engine
{
    /// <summary>
    /// Byte-shuffle masks that act on each 32-bit lane. Rotate16 takes the source bytes in order
    /// 2,3,0,1, which rotates each little-endian word left by 16 bits.
    /// </summary>
    private static readonly System.Runtime.Intrinsics.Vector128<byte> Rotate16 = System.Runtime.Intrinsics.Vector128.Create((byte)2, 3, 0, 1, 6, 7, 4, 5, 10, 11, 8, 9, 14, 15, 12, 13);
    /// <summary>
    /// Rotate8 takes the source bytes in order 3,0,1,2, which rotates each little-endian word left
    /// by 8 bits.
    /// </summary>
    private static readonly System.Runtime.Intrinsics.Vector128<byte> Rotate8 = System.Runtime.Intrinsics.Vector128.Create((byte)3, 0, 1, 2, 7, 4, 5, 6, 11, 8, 9, 10, 15, 12, 13, 14);
}
internal class WrappedSession : Key2
{
    private readonly bool forEncryption;
    internal readonly IAuthCipher Authenticator;
    private CodeBase state;
    internal WrappedSession(IAuthCipher authenticator, bool forEncryption)
    {
        Authenticator = authenticator;
        this.forEncryption = forEncryption;
    }
}
internal static partial class SequenceHelpers
{
    private static int counter;
    [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "MoveFileEx")]
    private static extern bool MoveFile(string existingFileName, string newFileName, int flags);
    private sealed partial class KeySchedule
    {
        private byte[] state = new byte[256];
        private int i;
        private int j;
        /// <summary>
        /// Builds a 256-byte permutation from the key. An empty key makes i % keyLength throw
        /// DivideByZeroException.
        /// </summary>
        public KeySchedule(byte[] key)
        {
            int keyLength = key.Length;
            i = 0;
            while (i < 256)
            {
                state[i] = (byte)i;
                i++;
            }
            i = (j = 0);
            while (i < 256)
            {
                // & binds more loosely than +, so the whole sum is masked. For example, j 250, key
                // byte 3 and state 10 give 263 & 255 = 7.
                j = j + key[i % keyLength] + state[i] & 255;
                Swap(i, j);
                i++;
            }
        }
    }
    private static class AssemblyCache
    {
        /// <summary>
        /// Ordinal comparison, so keys differing only in case are separate entries.
        /// </summary>
        internal static readonly System.Collections.Generic.Dictionary<string, System.Reflection.Assembly> Assemblies = new System.Collections.Generic.Dictionary<string, System.Reflection.Assembly>((System.Collections.Generic.IEqualityComparer<string>)System.StringComparer.Ordinal);
    }
    private static class EnumeratorHolder
    {
        internal struct ReadHandle
        {
            private readonly string path;
            private System.IO.FileStream stream;
            public ReadHandle(string fileName)
            {
                this = default(ReadHandle);
                path = fileName;
            }
        }
        internal sealed class ManifestInfo
        {
            public string Name;
            private string version;
            public string Culture;
            public string Build;
            public bool IsRetail;
            public bool IsLocal;
            public bool IsSigned;
            public bool IsCompressed;
            public bool IsDebug;
            public bool IsPrivate;
            public string Source;
            private string resourceName;
        }
    }
    private struct VersionSpec
    {
        public System.Version Version;
        public bool HasVersion;
        public string Remainder;
        public string Culture;
        public bool HasCulture;
        public string PublicKeyToken;
        public bool HasPublicKeyToken;
        public VersionSpec(string name)
        {
            this = default(VersionSpec);
            Version = new System.Version();
            Remainder = string.Empty;
            // The name is split on commas, and each part is matched by a case-insensitive prefix.
            // A part matching no prefix becomes Remainder, so the last such part wins.
            foreach (string part in name.Split(new char[] { ',' }))
            {
                string trimmed = part.Trim();
                if (trimmed.StartsWith(StringTable.Get(2071412781), System.StringComparison.OrdinalIgnoreCase))
                {
                    // System.Version throws on text it cannot parse, so a malformed version part
                    // aborts the whole parse.
                    Version = new System.Version(trimmed.Substring(StringTable.Get(2071412781).Length));
                    HasVersion = true;
                }
                else if (trimmed.StartsWith(StringTable.Get(2071413212), System.StringComparison.OrdinalIgnoreCase))
                {
                    Culture = trimmed.Substring(StringTable.Get(2071413212).Length);
                    // This special culture value is stored as null, but HasCulture still records
                    // that the part was present.
                    if (Culture.Equals(StringTable.Get(2071413199), System.StringComparison.OrdinalIgnoreCase))
                    {
                        Culture = null;
                    }
                    HasCulture = true;
                }
                else if (trimmed.StartsWith(StringTable.Get(2071413241), System.StringComparison.OrdinalIgnoreCase))
                {
                    PublicKeyToken = trimmed.Substring(StringTable.Get(2071413241).Length);
                    // This special token value is stored as null, while HasPublicKeyToken still
                    // records that the part was present.
                    if (PublicKeyToken.Equals(StringTable.Get(2071156088), System.StringComparison.OrdinalIgnoreCase))
                    {
                        PublicKeyToken = null;
                    }
                    HasPublicKeyToken = true;
                }
                else
                {
                    Remainder = trimmed;
                }
            }
        }
    }
}
internal sealed class ByteSink : SinkBase
{
    private readonly IChecksum checksum;
    public ByteSink(IBlockProcessor2 cipher, IChecksum checksum)
    {
        processor = cipher;
        this.checksum = checksum;
        // The buffer holds exactly one cipher block and starts empty.
        buffer = new byte[cipher.GetBlockSize()];
        bufferOffset = 0;
    }
}
internal sealed class RoundCipher : TableCipherBase
{
    public int GetBlockSize() => 16;
    private int[] keySchedule;
    private static readonly int Rounds = 20;
    private bool forEncryption;
    private static readonly int P32 = -1209970333;
    private static readonly int Q32 = -1640531527;
    /// <summary>
    /// 2^5 = 32, so the cipher works on 32-bit words.
    /// </summary>
    private static readonly int LogWordBits = 5;
}
internal class BaseCredentialHandler : ServiceBase2, IServiceBase
{
    protected readonly Owner Store;
    protected readonly Descriptor Credential;
    protected readonly StatusCode2 Policy;
    protected readonly TokenResolver Resolver;
    public BaseCredentialHandler(Owner store, TokenResolver resolver, Descriptor credential, StatusCode2 policy)
    {
        if (credential == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2070970589));
        }
        // An empty credential is rejected as well as a null one. store and policy are not checked.
        if (credential.IsEmpty())
        {
            throw new System.ArgumentException(StringTable.Get(2071187157), StringTable.Get(2070970568));
        }
        if (resolver == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2070970567));
        }
        Store = store;
        Credential = credential;
        Policy = policy;
        Resolver = resolver;
    }
}
internal sealed class FixedValuesConverter : System.ComponentModel.EnumConverter
{
    public FixedValuesConverter(System.Type type) : base(type)
    {
    }
    public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
    {
        // Always offers 0, 1 and 2 as the standard values, whatever enum type was given.
        return new System.ComponentModel.TypeConverter.StandardValuesCollection((System.Collections.ICollection)new System.Collections.Generic.List<int>() { 0, 1, 2 });
    }
}
internal static class ProtocolConstants3
{
    private static readonly int Size = 16;
    public static readonly string Prefix = ProtocolStrings.Label13;
    public static readonly string Suffix = ProtocolStrings.Label14;
    /// <summary>
    /// 2^96 is a power of two, so the double holds it exactly.
    /// </summary>
    private static readonly double TwoPow96 = System.Math.Pow(2, 96);
}
internal sealed class Context : Encryptor2
{
    private readonly KeyBuffer key;
    public Context(KeyBuffer key)
    {
        if (key == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2070984997));
        }
        this.key = key;
    }
}
internal sealed class ContextHolder8 : IStateHolder
{
    private readonly NamedResource resource = new NamedResource();
    public ContextHolder8()
    {
    }
}
internal sealed class SinkStream : StreamBase
{
    private readonly ByteSegment3 segment;
    public SinkStream()
    {
        segment = new ByteSegment3();
    }
    public override void Write(byte[] buffer, int offset, int count)
    {
        ArrayGuard.CheckRange(buffer, offset, count);
        segment.Append(buffer, offset, count);
    }
    /// <summary>
    /// No separate range check is needed here, because a span carries its own bounds.
    /// </summary>
    public override void Write(System.ReadOnlySpan<byte> buffer)
    {
        segment.Append(buffer);
    }
    public override void WriteByte(byte value)
    {
        // A one-byte array is allocated on every call.
        byte[] single = new byte[1];
        single[0] = value;
        segment.Append(single, 0, 1);
    }
}
internal sealed class LookupCipher : TableCipherBase
{
    public int GetBlockSize() => 8;
    private byte[] sBox;
    private int[] workingKey;
    private bool forEncryption;
    private static readonly byte[] DefaultSBox;
    private static readonly byte[] SBox2;
    private static readonly byte[] SBox3;
    private static readonly byte[] SBox4;
    private static readonly byte[] SBox5;
    private static readonly byte[] SBox6;
    private static readonly byte[] SBox7;
    private static readonly byte[] SBox8;
    private static readonly System.Collections.Generic.Dictionary<string, byte[]> SBoxes;
    public LookupCipher()
    {
        sBox = DefaultSBox;
    }
}
internal sealed class CharSlice : IIndexedStore
{
    private readonly int offset;
    private char[] chars;
    public CharSlice(char[] chars, int offset)
    {
        this.offset = offset;
        this.chars = chars;
    }
    public int this[int index]
    {
        get
        {
            // Indexes are relative to offset. For example, offset 3 and index 2 address chars[5].
            // An out-of-range result throws IndexOutOfRangeException.
            return chars[index + offset];
        }
        set
        {
            // Only the low 16 bits are kept. For example, 65601 is stored as 65.
            chars[index + offset] = (char)value;
        }
    }
}
internal sealed partial class PathSolver : Handler2
{
    private uint total;
    private ResourceKindFlags kinds;
    private VisitTracker visits = new VisitTracker();
    public PathSolver(ushort id, byte kind = 0)
    {
        Write(id);
        Write(kind);
    }
    /// <summary>
    /// Packs each measurement into acquisition lists, one element and one part at a time. The list
    /// walks from the end so that RemoveAt(index) only shifts entries already visited. A
    /// measurement leaves the list only when something was placed for it. Measurements that could
    /// not be placed stay in the list for the caller.
    /// </summary>
    public PathSolver(ushort id, ushort offset, byte first, byte second, byte maxWidth, int minCount, int maxCount, byte flags, System.Collections.Generic.List<MeasurementInfo> measurements, Registry registry, string name = null) : this(id, (byte)0)
    {
        Write(name);
        int index = measurements.Count - 1;
        while (index >= 0)
        {
            MeasurementInfo measurement = measurements[index];
            byte size = (byte)ByteOrder2.GetSize(measurement.Format);
            byte part;
            byte step;
            uint position;
            SampleReading reading;
            ItemList3 list;
            SampleReading placed;
            int element;
            int count = measurement.GetCount();
            // Splits a value wider than maxWidth into parts. For example, size 4 with maxWidth 2
            // gives step 2, so parts start at bytes 0 and 2. Both size and maxWidth must be
            // non-zero, or the part loop below never advances.
            step = System.Math.Min(size, maxWidth);
            // When Reserve refuses the measurement, it is skipped and left in the list.
            if (!Reserve(measurement, size, step, count, first, second, offset, minCount, maxCount))
            {
                index--;
            }
            else
            {
                position = 0;
                placed = null;
                element = 0;
                while (element < count)
                {
                    // Each element sits size bytes after the previous one. For example, with
                    // Address 0x100, size 4 and three elements, the reads are at 0x100, 0x104 and
                    // 0x108.
                    uint address = ((BoolValue2)measurement).Address + position;
                    // An address already in the registry ends this measurement. TryGetValue leaves
                    // the existing reading in placed, so the measurement is still removed below.
                    if (registry.TryGetValue(address, out placed))
                    {
                        break;
                    }
                    for (part = 0; part < size; part += step)
                    {
                        // placed is reset for every part. After the loops it reflects only the
                        // last part tried.
                        placed = null;
                        reading = new SampleReading(id, measurement, position, part, step);
                        list = null;
                        // Reserve hands out the next candidate list after the one passed in and
                        // returns null when none is left. The last argument tells it whether the
                        // value is being split.
                        while ((list = Reserve(list, first, second, offset, minCount, maxCount, step != size)) != null)
                        {
                            if (list.CanAdd(reading))
                            {
                                placed = reading;
                                list.Add(reading);
                                // Only part 0 is recorded in the registry, so an address maps to
                                // the reading that starts at it.
                                if (part != 0)
                                {
                                    break;
                                }
                                registry[address] = reading;
                                break;
                            }
                        }
                    }
                    element++;
                    position += size;
                }
                if (placed != null)
                {
                    measurements.RemoveAt(index);
                }
                index--;
            }
        }
    }
}
internal sealed class WordBuffers : TableCipherBase
{
    public int GetBlockSize() => 16;
    private uint[] roundKeys = new uint[96];
    private uint[] state = new uint[8];
    private uint[] temp = new uint[12];
    private bool initialised;
    private bool forEncryption;
    private static readonly uint[] Constants;
    private static readonly byte[] Table;
    public WordBuffers()
    {
        initialised = false;
    }
}
internal static class CurveTables
{
    private static readonly Org.BouncyCastle.Math.BigInteger MinusOne = Org.BouncyCastle.Math.BigInteger.One.Negate();
    private static readonly Org.BouncyCastle.Math.BigInteger MinusTwo = Org.BouncyCastle.Math.BigInteger.Two.Negate();
    private static readonly Org.BouncyCastle.Math.BigInteger MinusThree = Org.BouncyCastle.Math.BigInteger.Three.Negate();
    private static readonly Org.BouncyCastle.Math.BigInteger Four = Org.BouncyCastle.Math.BigInteger.Four;
    private static readonly string Label = StringTable.Get(2071064869);
    /// <summary>
    /// Only odd indexes hold entries, and even slots are null, so lookups must use odd indexes.
    /// Points and ExtendedPoints are each 16 long.
    /// </summary>
    public static readonly BigIntegerPair2[] Points = new BigIntegerPair2[] { null, new BigIntegerPair2(Org.BouncyCastle.Math.BigInteger.One, Org.BouncyCastle.Math.BigInteger.Zero), null, new BigIntegerPair2(MinusThree, MinusOne), null, new BigIntegerPair2(MinusOne, MinusOne), null, new BigIntegerPair2(Org.BouncyCastle.Math.BigInteger.One, MinusOne), null, new BigIntegerPair2(MinusOne, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair2(Org.BouncyCastle.Math.BigInteger.One, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair2(Org.BouncyCastle.Math.BigInteger.Three, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair2(MinusOne, Org.BouncyCastle.Math.BigInteger.Zero) };
    public static readonly sbyte[][] Signs = new sbyte[][] { null, new sbyte[] { 1 }, null, new sbyte[] { -1, 0, 1 }, null, new sbyte[] { 1, 0, 1 }, null, new sbyte[] { -1, 0, 0, 1 } };
    public static readonly BigIntegerPair2[] ExtendedPoints = new BigIntegerPair2[] { null, new BigIntegerPair2(Org.BouncyCastle.Math.BigInteger.One, Org.BouncyCastle.Math.BigInteger.Zero), null, new BigIntegerPair2(MinusThree, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair2(MinusOne, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair2(Org.BouncyCastle.Math.BigInteger.One, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair2(MinusOne, MinusOne), null, new BigIntegerPair2(Org.BouncyCastle.Math.BigInteger.One, MinusOne), null, new BigIntegerPair2(Org.BouncyCastle.Math.BigInteger.Three, MinusOne), null, new BigIntegerPair2(MinusOne, Org.BouncyCastle.Math.BigInteger.Zero) };
    /// <summary>
    /// Matches Signs except in the last entry, which ends in -1 instead of 1.
    /// </summary>
    public static readonly sbyte[][] ExtendedSigns = new sbyte[][] { null, new sbyte[] { 1 }, null, new sbyte[] { -1, 0, 1 }, null, new sbyte[] { 1, 0, 1 }, null, new sbyte[] { -1, 0, 0, -1 } };
    private sealed class PointTriple : DataBlock
    {
        private readonly Org.BouncyCastle.Math.BigInteger x;
        private readonly Org.BouncyCastle.Math.BigInteger y;
        private readonly Org.BouncyCastle.Math.BigInteger z;
        internal PointTriple(Org.BouncyCastle.Math.BigInteger x, Org.BouncyCastle.Math.BigInteger y, Org.BouncyCastle.Math.BigInteger z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
    private sealed class DigitEntry : ITransformer
    {
        private readonly BinaryCurve curve;
        private readonly sbyte digit;
        private readonly bool flag;
        internal DigitEntry(BinaryCurve curve, sbyte digit, bool flag)
        {
            this.curve = curve;
            this.digit = digit;
            this.flag = flag;
        }
    }
}
internal sealed class CipherPair : AdapterBase
{
    private readonly DataSource2 source;
    private readonly NumberWrapper number;
    public CipherPair(byte[] data, int value)
    {
        source = DefaultProvider.Create(data);
        number = NumberWrapper.FromInt32(value);
    }
}
