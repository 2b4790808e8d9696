using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal abstract class Profile2
{
    /// <summary>
    /// Static fields initialize in textual order, so RootKey must stay above every field that
    /// branches from it; moved lower, it would still be null when the children call Branch.
    /// </summary>
    public static readonly DataNode RootKey = new DataNode(StringTable.Get(2071190893));

    public static readonly DataNode ChildKeyX = RootKey.Branch(StringTable.Get(2071190807));

    public static readonly DataNode ChildKey2 = RootKey.Branch(StringTable.Get(2071190787));

    public static readonly DataNode ChildKeyZ = RootKey.Branch(StringTable.Get(2071190847));

    public static readonly DataNode ChildKey4 = RootKey.Branch(StringTable.Get(2071190827));

    public static readonly DataNode ChildKeyBeta = RootKey.Branch(StringTable.Get(2071190823));

    public static readonly DataNode ChildKey6 = RootKey.Branch(StringTable.Get(2071190227));

    public static readonly DataNode ChildKey7 = RootKey.Branch(StringTable.Get(2071190223));

    public static readonly DataNode ChildKey8 = RootKey.Branch(StringTable.Get(2071190267));

    public static readonly DataNode ChildKey9 = RootKey.Branch(StringTable.Get(2071190263));

    public static readonly DataNode ChildKey10 = RootKey.Branch(StringTable.Get(2071190243));

    public static readonly DataNode ChildKey11 = RootKey.Branch(StringTable.Get(2071190175));

    public static readonly DataNode ChildKey12 = RootKey.Branch(StringTable.Get(2071190155));

    public static readonly DataNode ChildKey13 = RootKey.Branch(StringTable.Get(2071190151));

    public static readonly DataNode ChildKey14 = RootKey.Branch(StringTable.Get(2071190195));

    public static readonly DataNode ChildKey15 = RootKey.Branch(StringTable.Get(2071190191));

    public static readonly DataNode ChildKey16 = RootKey.Branch(StringTable.Get(2071190107));

    public static readonly DataNode ChildKey17 = RootKey.Branch(StringTable.Get(2071190103));

    public static readonly DataNode ChildKey18 = RootKey.Branch(StringTable.Get(2071190083));

    public static readonly DataNode ChildKey19 = RootKey.Branch(StringTable.Get(2071190143));

    public static readonly DataNode ChildKey20 = RootKey.Branch(StringTable.Get(2071190123));

    public static readonly DataNode ChildKey21 = RootKey.Branch(StringTable.Get(2071190119));

    public static readonly DataNode ChildKey22 = RootKey.Branch(StringTable.Get(2071190035));

    public static readonly DataNode ChildKey23 = RootKey.Branch(StringTable.Get(2071190031));

    public static readonly DataNode ChildKey24 = RootKey.Branch(StringTable.Get(2071190075));

    public static readonly DataNode ChildKey25 = RootKey.Branch(StringTable.Get(2071190071));

    public static readonly DataNode ChildKey26 = RootKey.Branch(StringTable.Get(2071190051));

    public static readonly DataNode ChildKey27 = RootKey.Branch(StringTable.Get(2071190492));

    public static readonly DataNode ChildKey28 = RootKey.Branch(StringTable.Get(2071190473));

    public static readonly DataNode ChildKey29 = RootKey.Branch(StringTable.Get(2071190522));

    public static readonly DataNode ChildKey30 = RootKey.Branch(StringTable.Get(2071190516));

    public static readonly DataNode ChildKey31 = RootKey.Branch(StringTable.Get(2071190498));

    public static readonly DataNode ChildKey32 = RootKey.Branch(StringTable.Get(2071190424));

    public static readonly DataNode ChildKey33 = RootKey.Branch(StringTable.Get(2071190420));

    /// <summary>
    /// GroupKeyE is declared before GroupEntry1 to GroupEntry13 for the same ordering reason; keep
    /// the group parent above its entries.
    /// </summary>
    public static readonly DataNode GroupKeyE = RootKey.Branch(StringTable.Get(2071190400));

    public static readonly DataNode ChildKey35 = RootKey.Branch(StringTable.Get(2071190460));

    /// <summary>
    /// SecondRootKey and ThirdRootKey are built directly rather than branched, so they form
    /// separate roots outside RootKey.
    /// </summary>
    public static readonly DataNode SecondRootKey = new DataNode(StringTable.Get(2071190446));

    public static readonly DataNode ThirdRootKey = new DataNode(StringTable.Get(2071190356));

    public static readonly DataNode GroupEntry1 = GroupKeyE.Branch(StringTable.Get(2071172322));

    public static readonly DataNode GroupEntry2 = GroupKeyE.Branch(StringTable.Get(2071172274));

    public static readonly DataNode GroupEntry3 = GroupKeyE.Branch(StringTable.Get(2071172250));

    public static readonly DataNode GroupEntry4 = GroupKeyE.Branch(StringTable.Get(2071172240));

    public static readonly DataNode GroupEntry5 = GroupKeyE.Branch(StringTable.Get(2071172238));

    public static readonly DataNode GroupEntry6 = GroupKeyE.Branch(StringTable.Get(2071172228));

    public static readonly DataNode GroupEntry7 = GroupKeyE.Branch(StringTable.Get(2071190384));

    public static readonly DataNode GroupEntry8 = GroupKeyE.Branch(StringTable.Get(2071190382));

    public static readonly DataNode GroupEntry9 = GroupKeyE.Branch(StringTable.Get(2071190372));

    public static readonly DataNode GroupEntry10 = GroupKeyE.Branch(StringTable.Get(2071190290));

    public static readonly DataNode GroupEntry11 = GroupKeyE.Branch(StringTable.Get(2071190280));

    public static readonly DataNode GroupEntry12 = GroupKeyE.Branch(StringTable.Get(2071190278));

    public static readonly DataNode GroupEntry13 = GroupKeyE.Branch(StringTable.Get(2071190333));

    public static readonly DataNode ChildKey36 = RootKey.Branch(StringTable.Get(2071190312));

    public static readonly DataNode ChildKey37 = RootKey.Branch(StringTable.Get(2071190310));

    public static readonly DataNode ChildKey38 = RootKey.Branch(StringTable.Get(2071189714));

    public static readonly DataNode ChildKey39 = RootKey.Branch(StringTable.Get(2071189710));

    /// <summary>
    /// GroupKeyZ must stay above GroupZEntry1, which branches from it during the same static
    /// initialization pass.
    /// </summary>
    public static readonly DataNode GroupKeyZ = RootKey.Branch(StringTable.Get(2071189754));

    /// <summary>
    /// This reuses the child name of GroupEntry2 but branches from GroupKeyZ, so the same name sits
    /// under a different parent.
    /// </summary>
    public static readonly DataNode GroupZEntry1 = GroupKeyZ.Branch(StringTable.Get(2071172274));

    public static readonly DataNode ChildKey40 = RootKey.Branch(StringTable.Get(2071189744));

    public static readonly DataNode ChildKey41 = RootKey.Branch(StringTable.Get(2071189742));

    public static readonly DataNode ChildKey42 = RootKey.Branch(StringTable.Get(2071189732));

    public static readonly DataNode ChildKey43 = RootKey.Branch(StringTable.Get(2071189650));

    public static readonly DataNode ChildKey44 = RootKey.Branch(StringTable.Get(2071189640));

    public static readonly DataNode ChildKey45 = RootKey.Branch(StringTable.Get(2071189638));

    public static readonly DataNode ChildKey46 = RootKey.Branch(StringTable.Get(2071189692));

    public static readonly DataNode ChildKey47 = RootKey.Branch(StringTable.Get(2071189674));

    public static readonly DataNode ChildKey48 = RootKey.Branch(StringTable.Get(2071189664));

    public static readonly DataNode ChildKey49 = RootKey.Branch(StringTable.Get(2071189598));
}

internal sealed class ChunkReader2 : ICipher
{
    private readonly ChunkReader2.BufferStream buffer = new ChunkReader2.BufferStream();

    private readonly ExternalDescriptor descriptor;

    private readonly bool option;

    private Endpoint endpoint;

    private ChannelHandler channelHandler;

    private KeyBuffer keyBuffer;

    private CipherSchedule schedule;

    public ChunkReader2(ExternalDescriptor descriptor, bool option)
    {
        if (descriptor == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071063911));
        }
        // A descriptor that already reports an owner is rejected, so each descriptor can back at
        // most one reader.
        if (descriptor.GetOwner() != null)
        {
            throw new System.ArgumentException(StringTable.Get(2071063826), StringTable.Get(2071063863));
        }
        this.descriptor = descriptor;
        this.option = option;
    }

    private sealed class BufferStream : System.IO.MemoryStream
    {
        private int position;
    }
}

[System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue | System.AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
[Marker]
internal sealed class ByteSequenceAttribute : System.Attribute
{
    public readonly byte[] Data;

    public ByteSequenceAttribute(byte value)
    {
        // A single byte is wrapped in a one-element array, so Data is never null for this
        // overload.
        Data = new byte[]
        {
            value
        };
    }

    public ByteSequenceAttribute(byte[] values)
    {
        // The caller's array is stored as is, not copied, so later writes to it change Data.
        Data = values;
    }
}

internal sealed class ByteToText : ChangeTracker
{
    public override string ToString()
    {
        byte[] bytes = GetBytes();
        string prefix = StringTable.Get(2071146134);
        // The first byte becomes an int in 0..255 before formatting; a byte 0xAB formats from 171.
        // An empty array throws IndexOutOfRangeException here.
        int first = bytes[0] & 255;
        return prefix + first.ToString(StringTable.Get(2071170417));
    }
}

internal static class AsciiBytesHolder
{
    /// <summary>
    /// Encoding.ASCII replaces any character above 0x7F with '?', giving one byte per character.
    /// </summary>
    private static readonly byte[] asciiBytes = System.Text.Encoding.ASCII.GetBytes(StringTable.Get(2071063329));
}

internal sealed partial class StatusWrapper : AdapterBase, ICertificateStore
{
    private readonly int kind;

    private readonly AdapterBase status;

    public StatusWrapper()
    {
        // The parameterless form means kind 0 paired with NullValues.Instance, so status is never
        // null.
        kind = 0;
        status = NullValues.Instance;
    }

    public StatusWrapper(KeyedSource2 source)
    {
        // A keyed source always yields kind 1.
        kind = 1;
        status = source ?? throw new System.ArgumentNullException(StringTable.Get(2071145846));
    }

    public StatusWrapper(int kind, AdapterBase status)
    {
        this.kind = kind;
        this.status = status ?? throw new System.ArgumentNullException(StringTable.Get(2071145837));
    }

    public StatusWrapper(CertificateReader reader)
    {
        // kind comes from the reader's version. The wrapper fails with ArgumentException when no
        // status can be resolved for that reader.
        kind = reader.GetVersion();
        status = ResolveStatus(reader) ?? throw new System.ArgumentException(StringTable.Get(2071185999) + TypeNames.Describe(reader), StringTable.Get(2071145752));
    }

    public AdapterBase Status
    {
        get
        {
            return status;
        }
    }
}

internal sealed class CombinedSet : AdapterBase
{
    private readonly BaseWrapper2 primary;

    private readonly BaseWrapper2 secondary;

    public CombinedSet(SourceWrapper2[] sources, params ElementBase[] elements)
    {
        // This overload does no null check of its own. A null elements array goes to
        // CreateOptional, while the other overloads leave secondary null instead.
        primary = FilterResolver.Create(sources);
        secondary = FilterResolver.CreateOptional(elements);
    }

    public CombinedSet(System.Collections.Generic.IEnumerable<SourceWrapper2> sources, System.Collections.Generic.IEnumerable<ElementBase> elements)
    {
        if (sources == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071187530));
        }
        // The enumerable is copied to an array before the resolver sees it. Later changes to the
        // caller's sequence do not reach primary.
        primary = FilterResolver.Create(NameCollection.ToArray((System.Collections.Generic.IEnumerable<AdapterBase>)sources));
        // When elements is null, secondary stays null, so readers of secondary must allow for
        // that.
        if (elements != null)
        {
            secondary = FilterResolver.Create(NameCollection.ToArray((System.Collections.Generic.IEnumerable<AdapterBase>)elements));
        }
    }

    public CombinedSet(System.Collections.Generic.IReadOnlyCollection<SourceWrapper2> sources, System.Collections.Generic.IReadOnlyCollection<ElementBase> elements)
    {
        if (sources == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071187521));
        }
        // Arguments such as List<T> satisfy both collection overloads. C# picks this
        // IReadOnlyCollection overload as the more specific one, so the collection is passed on
        // without the array copy made above.
        primary = FilterResolver.Create((System.Collections.Generic.IReadOnlyCollection<AdapterBase>)sources);
        if (elements != null)
        {
            secondary = FilterResolver.Create((System.Collections.Generic.IReadOnlyCollection<AdapterBase>)elements);
        }
    }
}

internal readonly struct KindBytes : IUnitSystem<KindBytes>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Tier1;

    IUnitDescriptor<KindBytes> IUnitSystem<KindBytes>.GetUnit2() => Tier1;

    public static readonly Descriptor5<KindBytes> Tier1 = new Descriptor5<KindBytes>((ShortCode)(byte)130, TextTables.Get(1050879088), TextTables.Get(1809639676));

    /// <summary>
    /// In Tier2 to Tier4 the last argument is three times the power of ten passed to Scale. For
    /// example, 0.1 = 10^-1 pairs with -3, and 0.01 = 10^-2 pairs with -6.
    /// </summary>
    public static readonly Descriptor5<KindBytes> Tier2 = new Descriptor5<KindBytes>((ShortCode)(byte)131, TextTables.Get(1288833539), TextTables.Get(301711494), AngleConstants.Scale(0.1), -3);

    public static readonly Descriptor5<KindBytes> Tier3 = new Descriptor5<KindBytes>((ShortCode)(byte)133, TextTables.Get(1265778674), TextTables.Get(827660711), AngleConstants.Scale(0.01), -6);

    public static readonly Descriptor5<KindBytes> Tier4 = new Descriptor5<KindBytes>((ShortCode)(byte)134, TextTables.Get(1784497286), TextTables.Get(1839072951), AngleConstants.Scale(0.001), -9);

    /// <summary>
    /// Tier5 and Tier6 do not follow the Tier2 to Tier4 pattern, so check both arguments against
    /// each other rather than deriving one from the other.
    /// </summary>
    public static readonly Descriptor5<KindBytes> Tier5 = new Descriptor5<KindBytes>((ShortCode)(byte)135, TextTables.Get(2121145509), TextTables.Get(1980411201), 0.00378541178, -2);

    public static readonly Descriptor5<KindBytes> Tier6 = new Descriptor5<KindBytes>((ShortCode)(byte)136, TextTables.Get(1262014688), TextTables.Get(67354911), AngleConstants.Scale(0.0254), -4);

    /// <summary>
    /// DisplayName does not depend on the instance, so every KindBytes prints the same text through
    /// ToString.
    /// </summary>
    public string DisplayName
    {
        get
        {
            return TextTables.Get(1620183209);
        }
    }

    public override string ToString()
    {
        return DisplayName;
    }
}

internal sealed class TeeStream : StreamBase
{
    private readonly System.IO.Stream first;

    private readonly System.IO.Stream second;

    public TeeStream(System.IO.Stream first, System.IO.Stream second)
    {
        this.first = first;
        this.second = second;
    }

    /// <summary>
    /// The tee owns both streams. Disposing it disposes first and then second.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            first.Dispose();
            second.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Every write goes to first and then to second. If first throws, second does not receive that
    /// data.
    /// </summary>
    public override void Write(byte[] buffer, int offset, int count)
    {
        first.Write(buffer, offset, count);
        second.Write(buffer, offset, count);
    }

    public override void Write(System.ReadOnlySpan<byte> buffer)
    {
        first.Write(buffer);
        second.Write(buffer);
    }

    public override void WriteByte(byte value)
    {
        first.WriteByte(value);
        second.WriteByte(value);
    }
}

internal sealed class ItemSet : AdapterBase
{
    private readonly BaseWrapper2 items;

    public ItemSet(params ItemElement[] elements)
    {
        // The params overload passes the array straight to the resolver with no null check, unlike
        // the two overloads below.
        items = FilterResolver.Create(elements);
    }

    public ItemSet(System.Collections.Generic.IEnumerable<ItemElement> elements)
    {
        if (elements == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071188143));
        }
        items = FilterResolver.Create(NameCollection.ToArray((System.Collections.Generic.IEnumerable<AdapterBase>)elements));
    }

    public ItemSet(System.Collections.Generic.IReadOnlyCollection<ItemElement> elements)
    {
        if (elements == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2071188058));
        }
        items = FilterResolver.Create((System.Collections.Generic.IReadOnlyCollection<AdapterBase>)elements);
    }
}

internal sealed record SessionRecord3
{
    private readonly System.Guid id;

    private readonly System.Guid ownerId;

    private readonly System.Nullable<System.Guid> parentId;

    private readonly string name;

    private readonly System.Nullable<System.Guid> linkedId;

    private readonly System.DateTimeOffset startedAt;

    private readonly System.Nullable<System.DateTimeOffset> endedAt;

    private readonly System.Nullable<long> size;

    private readonly string status;

    private readonly string note;
}

internal sealed class PortNumber
{
    private readonly short value;

    public PortNumber(short value)
    {
        // The value is validated once here. Because the field is readonly, it stays valid
        // afterwards.
        if (!PortRules.IsValid(value))
        {
            throw new System.ArgumentException(StringTable.Get(2070976053), StringTable.Get(2070976463));
        }
        this.value = value;
    }
}

internal sealed class KeyedSource : KeyedSourceBase
{
    private readonly IByteStream stream;

    private readonly DataNode node;

    public KeyedSource(IByteStream stream, DataNode node)
    {
        this.stream = stream;
        this.node = node;
    }
}

internal sealed class NumericValue2 : AdapterBase
{
    private readonly NumberWrapper number;

    private readonly Collection collection;

    private readonly ChangeTracker tracker;

    /// <summary>
    /// This overload leaves collection and tracker at their default null values.
    /// </summary>
    public NumericValue2(IKeySource source)
    {
        number = NumberWrapper.From((object)source.GetKey());
    }

    public NumericValue2(int value)
    {
        number = NumberWrapper.From(value);
        collection = null;
        tracker = null;
    }

    public NumericValue2(int value, Collection collection)
    {
        number = NumberWrapper.From(value);
        this.collection = collection;
        tracker = null;
    }

    public NumericValue2(int value, Collection collection, TaggedValue tag)
    {
        number = NumberWrapper.From(value);
        this.collection = collection;
        tracker = tag;
    }

    public Org.BouncyCastle.Math.BigInteger Status
    {
        get
        {
            return number.Value;
        }
    }
}

internal sealed class Packet2
{
    private readonly short code;

    private readonly byte[] data;

    public Packet2(short code, byte[] data)
    {
        // The code is checked before data, so an invalid code is reported even when data is also
        // null.
        if (!CodecTables.IsValidCode(code))
        {
            throw new System.ArgumentException(StringTable.Get(2070977630), StringTable.Get(2070977658));
        }
        if (data == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2070977649));
        }
        // Empty data is rejected before the length table is consulted. After that, only lengths
        // the table accepts pass.
        if (data.Length < 1 || !CodecTables.IsValidLength(data.Length))
        {
            throw new System.ArgumentException(StringTable.Get(2070977644), StringTable.Get(2070977543));
        }
        this.code = code;
        // The array is stored without a copy, so the caller must not modify it afterwards.
        this.data = data;
    }
}

internal sealed class KeyPair2
{
    private readonly DataNode node;

    private readonly IPositionTracker tracker;

    public KeyPair2(SecureBuffer source)
    {
        // Node is read before tracker. The read order must match the order in the source, or the
        // casts throw InvalidCastException.
        node = (DataNode)source.ReadNext();
        tracker = (IPositionTracker)source.ReadNext();
    }
}

internal sealed class ItemCollection2 : ItemCollectionBase
{
    private static readonly System.Collections.Generic.List<BigIntegerPair> defaultPairs;

    protected readonly System.Collections.Generic.IList<BigIntegerPair> items;

    /// <summary>
    /// The seven default pairs are built once per process and kept in this order.
    /// </summary>
    static ItemCollection2()
    {
        defaultPairs = new System.Collections.Generic.List<BigIntegerPair>();
        defaultPairs.Add(KeyPairs.PrimaryKeyPair);
        defaultPairs.Add(KeyPairs.SecondaryKeyPair);
        defaultPairs.Add(KeyPairs.TertiaryKeyPair);
        defaultPairs.Add(KeyPairs.QuaternaryKeyPair);
        defaultPairs.Add(KeyPairs.QuinaryKeyPair);
        defaultPairs.Add(KeyPairs.SenaryKeyPair);
        defaultPairs.Add(KeyPairs.SeptenaryKeyPair);
    }

    public ItemCollection2(System.Collections.Generic.IList<BigIntegerPair> pairs)
    {
        // The pairs are copied into a new list, so later changes to the caller's list are not
        // seen. A null list makes the List constructor throw ArgumentNullException.
        items = new System.Collections.Generic.List<BigIntegerPair>((System.Collections.Generic.IEnumerable<BigIntegerPair>)pairs);
    }
}

internal sealed class BlockBuffer4 : IBlockCipher2, TableCipherBase
{
    public int GetBlockSize() => blockSize;
    private byte[] bufferA;

    private byte[] bufferB;

    private byte[] bufferC;

    private int blockSize;

    private TableCipherBase inner;

    private bool enabled;

    public BlockBuffer4(TableCipherBase inner)
    {
        this.inner = inner;
        // The block size is read once from inner, which must be non-null. All three buffers share
        // that size for the lifetime of this object.
        blockSize = inner.GetBlockSize();
        bufferA = new byte[blockSize];
        bufferB = new byte[blockSize];
        bufferC = new byte[blockSize];
    }
}

internal sealed class DualKeyEncoder : AdapterBase
{
    private readonly ProviderWrapper provider;

    private readonly DataSource2 firstSource;

    private readonly DataSource2 secondSource;

    public DualKeyEncoder(ProviderWrapper provider, byte[] first, byte[] second)
    {
        this.provider = provider;
        firstSource = DefaultProvider.Wrap(first);
        secondSource = DefaultProvider.Wrap(second);
    }

    public sealed class ValueWrapper : AdapterBase
    {
        private readonly NumberWrapper number;

        private readonly FilterFactory factory;

        public ValueWrapper(NumberWrapper number, FilterFactory factory)
        {
            if (number == null)
            {
                throw new System.ArgumentNullException(StringTable.Get(2071174458));
            }
            this.number = number;
            // Both number and factory are required, and each is checked separately.
            if (factory == null)
            {
                throw new System.ArgumentNullException(StringTable.Get(2071174449));
            }
            this.factory = factory;
        }
    }
}

internal sealed class TableTransform : TransformBase
{
    private static readonly int[] lookupTable;

    protected readonly ITransformHandler handler;

    public TableTransform(IValidator validator, ITransformHandler handler) : base(validator)
    {
        this.handler = handler;
    }
}

internal sealed partial class RoundedBlock : AdapterBase
{
    private readonly DataSource2 source;

    private readonly int size;

    public RoundedBlock(byte[] data, int size)
    {
        source = DefaultProvider.Wrap(data);
        // Only the rounded size is kept; the size the caller passed is not stored.
        this.size = RoundSize(size);
    }
}
