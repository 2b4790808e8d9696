internal abstract partial class CodecTables {
    /// <summary>
    /// Both tables are decoded once, during static initialization, from string-table entries.
    /// </summary>
    private static readonly byte[] FirstTable = ByteCodec.Decode(StringTable.Get(2070998948));
    private static readonly byte[] SecondTable = ByteCodec.Decode(StringTable.Get(2070998863));
    /// <summary>
    /// Static fields initialize in textual order, so both builders run after the two tables are
    /// decoded and before the empty arrays are assigned.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, StatusCode2> StatusByName = BuildStatusMap();
    private static readonly System.Collections.Generic.List<StatusCode2> StatusList = BuildStatusList();
    /// <summary>
    /// Shared zero-length arrays; because they have no elements, they can be handed out without
    /// copying.
    /// </summary>
    public static readonly byte[] EmptyBytes = System.Array.Empty<byte>();
    public static readonly short[] EmptyShorts = System.Array.Empty<short>();
    public static readonly int[] EmptyInts = System.Array.Empty<int>();
    public static readonly long[] EmptyLongs = System.Array.Empty<long>();
    public static readonly string[] EmptyStrings = System.Array.Empty<string>();
    /// <summary>
    /// These two fields are mutable statics, not read-only, so a change made anywhere applies to
    /// the whole program.
    /// </summary>
    internal static short SmallValue = 2;
    internal static short LargerValue = 4;

    /// <summary>
    /// Maps the identifier of each certificate signature algorithm to its hash and signature pair.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, StatusCode2> BuildStatusMap() {
        // Indexer assignment means a repeated identifier would replace its earlier pair instead of
        // throwing. The finished map holds 15 identifiers.
        var map = new System.Collections.Generic.Dictionary<string, StatusCode2>();
        map["1.2.840.113549.1.1.5"] = StatusCode2.FromClasses(2, 1);
        map["1.2.840.113549.1.1.14"] = StatusCode2.FromClasses(3, 1);
        map["1.2.840.113549.1.1.11"] = StatusCode2.FromClasses(4, 1);
        map["1.2.840.113549.1.1.12"] = StatusCode2.FromClasses(5, 1);
        map["1.2.840.113549.1.1.13"] = StatusCode2.FromClasses(6, 1);
        map["1.2.840.10040.4.3"] = StatusCode2.FromClasses(2, 2);
        map["2.16.840.1.101.3.4.3.1"] = StatusCode2.FromClasses(3, 2);
        map["2.16.840.1.101.3.4.3.2"] = StatusCode2.FromClasses(4, 2);
        map["1.2.840.10045.4.1"] = StatusCode2.FromClasses(2, 3);
        map["1.2.840.10045.4.3.1"] = StatusCode2.FromClasses(3, 3);
        map["1.2.840.10045.4.3.2"] = StatusCode2.FromClasses(4, 3);
        map["1.2.840.10045.4.3.3"] = StatusCode2.FromClasses(5, 3);
        map["1.2.840.10045.4.3.4"] = StatusCode2.FromClasses(6, 3);
        map["1.3.101.112"] = StatusCode2.FromClasses(8, 7);
        map["1.3.101.113"] = StatusCode2.FromClasses(8, 8);
        return map;
    }

    /// <summary>
    /// The signature algorithms offered by default, most preferred first.
    /// </summary>
    private static System.Collections.Generic.List<StatusCode2> BuildStatusList() {
        // Order matters. The list ends up with 20 entries, starting with the two pairs whose first
        // class is 8 and ending with the three pairs whose first class is 2.
        var list = new System.Collections.Generic.List<StatusCode2>();
        list.Add(StatusCode2.FromClasses(8, 7));
        list.Add(StatusCode2.FromClasses(8, 8));
        // Adds (4,3), (5,3) and (6,3) in that order.
        for (short hash = 4; hash <= 6; hash++) {
            list.Add(StatusCode2.FromClasses(hash, 3));
        }
        for (short signature = 4; signature <= 6; signature++) {
            list.Add(StatusCode2.FromClasses(8, signature));
        }
        for (short signature = 9; signature <= 11; signature++) {
            list.Add(StatusCode2.FromClasses(8, signature));
        }
        for (short hash = 4; hash <= 6; hash++) {
            list.Add(StatusCode2.FromClasses(hash, 1));
        }
        for (short hash = 4; hash <= 6; hash++) {
            list.Add(StatusCode2.FromClasses(hash, 2));
        }
        list.Add(StatusCode2.FromClasses(2, 3));
        list.Add(StatusCode2.FromClasses(2, 1));
        list.Add(StatusCode2.FromClasses(2, 2));
        return list;
    }

    /// <summary>
    /// True when the code fits in one byte (0 to 255).
    /// </summary>
    internal static bool IsValidCode(short code) {
        // Masking keeps the low eight bits, so the test fails for negatives and for values above
        // 255. For example, -1 masks to 255 and 256 masks to 0, and neither equals its input.
        return (code & 0xff) == code;
    }

    /// <summary>
    /// True when the length fits in one byte (0 to 255).
    /// </summary>
    internal static bool IsValidLength(int length) {
        return (length & 0xff) == length;
    }

    internal static bool ContainsNull(object[] items) {
        // Returns on the first null found. An empty array yields false, and a null array throws
        // NullReferenceException from the foreach.
        foreach (object item in items) {
            if (item == null) {
                return true;
            }
        }
        return false;
    }

    internal static byte[] Clone(byte[] data) {
        // Null passes through as null; otherwise the result is a new array holding the same bytes.
        return data == null ? null : (byte[])data.Clone();
    }

    /// <summary>
    /// Throws unless the code fits in one byte.
    /// </summary>
    internal static void WritePrefix(short code) {
        // For 300 the mask gives 44, which differs, so the method throws. For 200 the check passes
        // and nothing is written.
        if ((code & 0xff) != code) {
            throw new System.ArgumentException("value out of range for a uint8: " + code);
        }
    }

    /// <summary>
    /// Writes the code as one byte.
    /// </summary>
    internal static void WritePrefix(short code, System.IO.Stream output) {
        // The cast keeps only the low eight bits with no range check here, so 0x0105 writes 0x05.
        output.WriteByte((byte)code);
    }

    /// <summary>
    /// Writes a two-byte big-endian value.
    /// </summary>
    internal static void azni(int value, System.IO.Stream output) {
        // The high byte goes first, so 0x1234 writes 0x12 then 0x34. Bits above the low sixteen
        // are dropped.
        output.WriteByte((byte)(value >> 8));
        output.WriteByte((byte)value);
    }
}
