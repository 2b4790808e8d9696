using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class LookupKey : KeyBase, ILookupKey
{
	private readonly int _index;
	private readonly CacheKey2 _key;

	public LookupKey(int index, CacheKey2 key) : base(false)
	{
		_index = index;
		_key = key ?? throw new ArgumentNullException(StringTable.Get(2071007785));
	}

	public override bool Equals(object obj)
	{
		if (ReferenceEquals(this, obj))
		{
			return true;
		}
		if (!(obj is LookupKey other))
		{
			return false;
		}
		// Index and key must both match; GetHashCode mixes the same two fields so equal keys hash
		// alike.
		return _index == other._index && _key.Equals(other._key);
	}

	public override int GetHashCode()
	{
		int hash = _index;
		// Index 2 with a key hash of 5 gives 31 * 2 + 5 = 67.
		hash = 31 * hash + _key.GetHashCode();
		return hash;
	}
}

internal sealed class ConnectionContext : DescriptorBase
{
	private readonly SourceDescriptor _source;
	private readonly DataSource2 _data;

	internal ConnectionContext(SourceDescriptor source, BufferSource buffer, DataSource2 data, IStreamFactory factory) : base(source.GetName(), factory)
	{
		_source = source;
		Buffer = buffer;
		_data = data;
	}
}

internal struct SplitSecret : IByteArrayWriter
{
	private readonly uint _mask;
	private readonly uint _maskedLength;
	public readonly byte[] Payload;

	public SplitSecret(long length, byte[] payload)
	{
		// The length has to fit in an unsigned 32-bit value, 0 to 4294967295, because it is stored
		// as a uint.
		if (length > 4294967295L || length < 0L)
		{
			throw new ArgumentOutOfRangeException();
		}
		if (payload == null)
		{
			throw new ArgumentNullException();
		}
		// A fresh random mask per instance means the plain length is never held in a field.
		_mask = BitConverter.ToUInt32(RandomNumberGenerator.GetBytes(4), 0);
		// Length 10 with mask 3 is stored as 9; XOR with the same mask gives 10 back.
		_maskedLength = (uint)(length ^ _mask);
		Payload = payload;
	}
}

internal sealed class StateHolder3
{
	private StateTable _state;

	internal StateHolder3()
	{
		_state = new StateTable();
	}

	internal StateHolder3(StateTable state)
	{
		_state = state;
	}
}

public struct SectionEntry
{
	public SessionOptions Key;
	public CertificateData Certificate;

	public SectionEntry(SessionOptions key, CertificateData certificate)
	{
		Key = key;
		Certificate = certificate;
	}
}

internal sealed class DoubleValue2 : Expression2
{
	private readonly double _value;

	public DoubleValue2(double value)
	{
		_value = value;
	}

	public override double Value => _value;
}

internal sealed class Metadata : ValueHolder2
{
	internal readonly byte[] PrimaryKey;
	internal readonly byte[] SecondaryKey;

	public Metadata(Params parameters, byte[] primaryKey, byte[] secondaryKey) : base(false, parameters)
	{
		PrimaryKey = ArrayHelper.Clone(primaryKey);
		SecondaryKey = ArrayHelper.Clone(secondaryKey);
	}

	/// <summary>
	/// The first 32 bytes become the primary key and the rest the secondary, so 40 bytes split as
	/// 32 and 8.
	/// </summary>
	public Metadata(Params parameters, byte[] keys) : base(false, parameters)
	{
		PrimaryKey = ArrayHelper.CopyOfRange(keys, 0, 32);
		SecondaryKey = ArrayHelper.CopyOfRange(keys, 32, keys.Length);
	}
}

internal sealed class ProtocolLimits : Constants
{
	public static readonly int Size = 56;
}

internal sealed class ProviderBinding2 : AdapterBase
{
	private readonly BytePayload _payload;
	private readonly DataNode _node;

	public ProviderBinding2(DataNode node, BytePayload payload)
	{
		_node = node ?? throw new ArgumentNullException(StringTable.Get(2071191256));
		_payload = payload;
	}
}

internal abstract class ExceptionTypes
{
	public static readonly DataNode InfoLabel = new DataNode(StringTable.Get(2071143243));
	public static readonly DataNode ContextLabel = new DataNode(StringTable.Get(2071143280));

	// Identifiers read elsewhere that the table did not hold; each stands as its own
	// identifier named after the table and member.
	public static readonly DataNode Type8 = new DataNode(nameof(ExceptionTypes) + "." + nameof(Type8));
	public static readonly DataNode Type9 = new DataNode(nameof(ExceptionTypes) + "." + nameof(Type9));
}

internal sealed class ContextBinding5 : AdapterBase
{
	private readonly FilterFactory _factory;
	private readonly BaseWrapper2 _wrapper;

	public ContextBinding5(FilterFactory factory, BaseWrapper2 wrapper)
	{
		_factory = factory;
		_wrapper = wrapper ?? throw new ArgumentNullException(StringTable.Get(2071143029));
	}
}

internal sealed partial class VersionedSignature : AdapterBase
{
	private readonly NumberWrapper _version;
	private readonly ProviderWrapper _provider;
	private readonly Dimension[] _dimensions;
	private readonly TextPair _text;

	public VersionedSignature(ProviderWrapper provider, Dimension[] dimensions)
	{
		// The form without a text pair is version 0, and the form with one is version 1.
		_version = NumberWrapper.Zero;
		_provider = provider ?? throw new ArgumentNullException(StringTable.Get(2071143429));
		_dimensions = dimensions ?? throw new ArgumentNullException(StringTable.Get(2071143472));
		_text = null;
		CheckLength(_dimensions.Length);
	}

	public VersionedSignature(ProviderWrapper provider, Dimension[] dimensions, TextPair text)
	{
		_version = NumberWrapper.One;
		_provider = provider ?? throw new ArgumentNullException(StringTable.Get(2071143471));
		_dimensions = dimensions ?? throw new ArgumentNullException(StringTable.Get(2071143898));
		_text = text;
		CheckLength(_dimensions.Length);
	}

	public Org.BouncyCastle.Math.BigInteger Version => _version.Value;
}

internal sealed class CompositeSource : AdapterBase
{
	private readonly BaseWrapper2 _resolver;

	public CompositeSource(params GuardedHandle[] sources)
	{
		AdapterBase[] adapters = sources;
		_resolver = FilterResolver.Create(adapters);
	}

	public CompositeSource(IEnumerable<GuardedHandle> sources)
	{
		if (sources == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071188413));
		}
		_resolver = FilterResolver.Create(NameCollection.ToArray((IEnumerable<AdapterBase>)sources));
	}

	public CompositeSource(IReadOnlyCollection<GuardedHandle> sources)
	{
		if (sources == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071188392));
		}
		// IReadOnlyCollection is covariant, so this cast is a reference conversion and no copy is
		// made.
		_resolver = FilterResolver.Create((IReadOnlyCollection<AdapterBase>)sources);
	}
}

internal sealed class CharAlphabet : AlphabetBase
{
	private readonly IDictionary<char, int> _indices = new Dictionary<char, int>();
	private readonly IList<char> _characters = new List<char>();

	public CharAlphabet(char[] alphabet)
	{
		for (int i = 0; i != alphabet.Length; i++)
		{
			// A repeated character throws, so each character maps to exactly one index: its
			// position in the input.
			if (_indices.ContainsKey(alphabet[i]))
			{
				throw new ArgumentException(StringTable.Get(2071063524) + alphabet[i].ToString());
			}
			_indices.Add(alphabet[i], i);
			_characters.Add(alphabet[i]);
		}
	}
}

internal sealed class BufferedSource : AdapterBase
{
	private readonly NumberWrapper _size;
	private readonly DataSource2 _source;

	public BufferedSource(int size)
	{
		_size = NumberWrapper.ValueOf(size);
		_source = DefaultSource;
	}

	public BufferedSource(int size, byte[] data)
	{
		_size = NumberWrapper.ValueOf(size);
		_source = DefaultProvider.FromBytes(data);
	}

	/// <summary>
	/// Static fields are set before any instance constructor runs, so DefaultSource is ready even
	/// though it is declared below the constructors.
	/// </summary>
	public static readonly NumberWrapper DefaultSize = NumberWrapper.ValueOf(512);
	public static readonly DataSource2 DefaultSource = DefaultProvider.Default;
}
