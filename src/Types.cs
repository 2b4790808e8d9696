using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class SessionRecord2 : SessionRecordBase
{
    private KeyBuffer key;
}

internal sealed class ChannelBlock : BlockBase
{
    private byte[] data;
    private Category.Item[][] items;
}

internal sealed partial class ResponseState : IStateHolder
{
    private ConstrainedProvider provider;
}

internal sealed class Int32Buffer : TableCipherBase
{
    public int GetBlockSize() => 8;
    private int[] values;
}

/// <summary>
/// readonly fixes only the array reference. The table entries can still be overwritten, and every
/// user of the table would see the change.
/// </summary>
internal sealed class Crc32Tables
{
    internal static readonly uint[] table;
    private static readonly uint[] reflectedTable;
    private static readonly uint[] shiftTable;
}

internal static class Crc16Tables
{
    private static readonly uint[] table;
    private static readonly uint[] reflectedTable;
}

/// <summary>
/// A public static mutable array, so any writer replaces or alters it for every reader in the
/// process.
/// </summary>
internal static class CryptoKeys
{
    public static byte[] key;
}

internal sealed class LabelHolder2 : CharacteristicInfo
{
    private string label;
}

internal static class BitTables
{
    private static readonly uint[] masks;
    private static readonly int[] shifts;
}

internal static class Defaults
{
    public static IKeyDeriver2 encoder;
}

internal class AssemblyInfo
{
    private string name;
    private Version version;
    private string title;
    private string description;
    private string company;
    private string product;
    /// <summary>
    /// Nullable, so a missing revision stays distinct from revision 0.
    /// </summary>
    private uint? revision;
}

internal abstract class Measurement
{
    public abstract double Value { get; }
}

internal sealed class IntPtrBox : ValueBase
{
    private nint value;
}

internal static class ByteData
{
    public static byte[] bytes;
}

internal sealed class FileHeader
{
    private byte type;
    private uint flags;
    public ulong fileSize;
    public uint version;
    private long start;
    private Stream stream;
}

internal sealed partial class ChannelFactories : IFactory
{
    public static IFactory primary;
    public static IFactory secondary;
}

internal sealed class Record
{
    public byte[] data;
    public int offset;
    public int length;
    public DateTime timestamp;
}

internal class DeflateState
{
    public uint crc;
    public byte[] window;
    public uint size;
    private uint readPosition;
    private uint writePosition;
    private uint lookahead;
    public uint matchLength;
    private uint previousLength;
    private Stream stream;
    private bool finished;
    public uint position;
}

internal static class Lookup
{
    public static readonly int[] table;
}

internal sealed class Chunk2
{
    public uint offset;
    public uint size;
    public Stream data;
}

internal static partial class Geometry2
{
    public partial struct Point
    {
        public Orientation orientation;
        public double x;
        public double y;
        public double z;
    }
}

internal sealed class GeoPoint
{
    private short degrees;
    private short minutes;
    private short seconds;
    private double latitude;
    private double longitude;
    private double altitude;
    private short satellites;
    private TimeSpan time;
}

internal static class Codecs
{
    public static IKeyDeriver2 encoder;
}

internal static class Payload
{
    public static byte[] data;
}

internal static class Encoders
{
    public static IBlockEncoder blockEncoder;
}

internal static partial class Vector2
{
    public partial struct Point
    {
        public Dimension dimension;
        public double x;
        public double y;
    }
}

internal sealed class Header
{
    private short major;
    private short minor;
    private short build;
    private string name;
    private string description;
    private TimeSpan offset;
}

internal sealed class StateFlags
{
    public bool isLocked;
    public bool isDirty;
    public bool isActive;
}

internal static class CodePageTables
{
    private static readonly Dictionary<int, byte[]> encodeTable;
    private static readonly Dictionary<int, byte[]> decodeTable;
    private static readonly UnicodeEncoding encoding;
}

internal struct Bounds
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}

internal struct Token
{
    private uint value;
}

internal static class Hashers
{
    public static IKeyDeriver2 hasher;
}

internal sealed partial class ResultItem : CodecBase
{
    private Frame frame;
    private string text;
    private bool handled;
}

internal static class Payload2
{
    public static byte[] data;
}

internal sealed partial class StreamSources : IStreamSource
{
    public static IStreamSource defaultSource;
}

internal sealed class ProgressState
{
    private int value;
    private bool done;
}

internal static class Buffers2
{
    public static byte[] data;
}

internal static class Hashers2
{
    public static IKeyDeriver2 hasher;
}

internal static class Derivers
{
    public static IKeyDeriver2 deriver;
}

internal static class Tree
{
    private sealed class Node
    {
        public byte kind;
        public double weight;
        public bool flag;
        public int depth;
        public int index;
        public Tree.Node left;
        public Tree.Node right;
    }
}

internal abstract class Expression2
{
    public abstract double Value { get; }
    public abstract double Evaluate(string name, double value);
    public abstract bool IsDefined(string name);
}

internal sealed class FileEntry2
{
    internal int index;
    private DateTime created;
    public DateTime modified;
    private byte[] content;
    private int size;
    private int attributes;
    public string name;
    public string path;
}

internal static class Data2
{
    public static byte[] bytes;
}

/// <summary>
/// [ThreadStatic] fields start as null on every thread, because a field initialiser would run only
/// once.
/// </summary>
internal sealed class ThreadContext
{
    [ThreadStatic]
    private static Stream stream;
    [ThreadStatic]
    private static EncoderState encoderState;
    [ThreadStatic]
    private static DecoderState decoderState;
    /// <summary>
    /// This field is not [ThreadStatic], so a single value is shared by all threads, unlike the
    /// three fields above.
    /// </summary>
    private static int? threadId;
}

internal sealed class ShortValue : ValueBase
{
    private short value;
}

internal abstract class Descriptor3
{
    public struct Entry
    {
        public uint flags;
    }
}

internal static class Data22
{
    public static byte[] bytes;
}

internal static class Data3
{
    public static byte[] bytes;
}

internal static class Tables2
{
    private static readonly uint[] table;
}

internal static class Callbacks
{
    /// <summary>
    /// One shared static delegate. Assigning it replaces any earlier handler instead of adding to
    /// it.
    /// </summary>
    public static Action<Connection, SignalGroup, Dictionary<string, double>, Dictionary<string, long>, Dictionary<string, string>> onComplete;
}

internal sealed partial class BlockCipher3 : IBlockProcessor2
{
    /// <summary>
    /// readonly fixes only these table references. The round data in them can still change after
    /// type initialisation.
    /// </summary>
    private static readonly byte[] sbox;
    private static readonly byte[] inverseSbox;
    private static readonly byte[] roundConstants;
    private static readonly uint[] table0;
    private static readonly uint[] table1;
    private int rounds;
    /// <summary>
    /// The working key is rectangular, [row, column], and its size is tied to the rounds field.
    /// </summary>
    private uint[,] workingKey;
    private uint c0;
    private uint c1;
    private uint c2;
    private uint c3;
    private bool forEncryption;
}

/// <summary>
/// bitBuffer holds pending bits and bitCount tracks how many of them are valid.
/// </summary>
internal sealed class BufferState
{
    private byte[] buffer;
    private uint position;
    private Stream stream;
    private uint bitBuffer;
    private uint bitCount;
    public uint flags;
}

internal static class Data4
{
    public static byte[] bytes;
}

internal sealed class Item2
{
    public int id;
    public string name;
}

internal sealed class MethodHolder : ValueBase
{
    private MethodBase method;
}

/// <summary>
/// Read, Write and Matches are abstract, so every accessor must define all three. The stored Type
/// is private to this base.
/// </summary>
internal abstract class Accessor : NodeBase
{
    private Type type;
    public abstract object Read();
    public abstract void Write(object value);
    public abstract bool Matches(Accessor other);
}

internal sealed class DoubleValue : ValueBase
{
    private double value;
}

internal sealed class NativeValue : ValueBase
{
    private nuint value;
}

internal sealed class ArrayValue : ValueBase
{
    private Array value;
}

internal sealed class ByteValue : ValueBase
{
    private byte value;
}

internal sealed class Frame
{
    private byte kind;
    private int length;
    private CodecBase codec;
}

internal struct Size2
{
    public int width;
    public int height;
}

internal sealed class SingleValue : ValueBase
{
    private float value;
}

internal sealed partial class StringValue : CodecBase
{
    private string value;
}

internal sealed class UInt64Value : ValueBase
{
    private ulong value;
}

internal sealed partial class ArrayAccessor : Accessor
{
    private Array array;
    private int[] indices;
}

internal sealed class SByteValue : ValueBase
{
    private sbyte value;
}

internal sealed class Counter
{
    private int count;
}

internal sealed class CharValue : ValueBase
{
    private char value;
}

internal sealed class UInt32Value : ValueBase
{
    private uint value;
}

internal sealed class BoolValue : ValueBase
{
    private bool value;
}

internal sealed class IntValue : NodeBase
{
    private int value;
}

/// <summary>
/// Declared volatile so that reads on other threads see the latest write. This does not make
/// increments atomic.
/// </summary>
internal static class Counters
{
    private static volatile int created;
    private static volatile int released;
}

/// <summary>
/// capacity is kept separately from buffer, and length from position. The four fields are declared
/// independently.
/// </summary>
internal sealed class Buffer2 : BufferBase
{
    private int capacity;
    private byte[] buffer;
    private long position;
    private int length;
}

internal sealed class Cursor3
{
    private TextSource source;
    private int position;
    private int line;
    private int column;
}

internal sealed class UInt16Value : ValueBase
{
    private ushort value;
}

internal static class Table
{
    private static readonly uint[] values;
}

internal sealed class StringHolder : ValueBase
{
    private string value;
}

internal sealed class Wrapper3 : NodeBase
{
    private ValueBase inner;
}

internal sealed partial class Pair : CodecBase
{
    private int first;
    private int second;
}

internal sealed class State
{
    private int index;
    private int count;
    private uint a;
    private uint b;
    private uint c;
    private uint d;
}

internal abstract class CodecBase
{
    public abstract byte ReadByte();
}

internal sealed class Section
{
    private Counter[] counters;
    private int index;
    private string name;
    private int size;
    private byte flags;
    private ProgressState[] states;
}

internal sealed partial class LongArrayAccessor : Accessor
{
    private Array array;
    private long index;
}

internal sealed class ObjectValue : ValueBase
{
    private object value;
}
