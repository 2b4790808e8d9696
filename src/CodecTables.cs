internal abstract partial class CodecTables {
    /// <summary>
    /// The two tables are decoded once during static initialisation; a decode failure makes the
    /// whole type unusable.
    /// </summary>
    private static readonly byte[] FirstTable = ByteCodec.Decode(StringTable.Get(2070998948));
    private static readonly byte[] SecondTable = ByteCodec.Decode(StringTable.Get(2070998863));
    private static readonly System.Collections.Generic.Dictionary<string, StatusCode2> StatusByName = BuildStatusMap();
    private static readonly System.Collections.Generic.List<StatusCode2> StatusList = BuildStatusList();
    /// <summary>
    /// Shared empty arrays avoid allocating a new one per empty result.
    /// </summary>
    public static readonly byte[] EmptyBytes = System.Array.Empty<byte>();
    public static readonly short[] EmptyShorts = System.Array.Empty<short>();
    public static readonly int[] EmptyInts = System.Array.Empty<int>();
    public static readonly long[] EmptyLongs = System.Array.Empty<long>();
    public static readonly string[] EmptyStrings = System.Array.Empty<string>();
    /// <summary>
    /// These are mutable statics, so any change affects every user.
    /// </summary>
    internal static short SmallValue = 2;
    internal static short LargerValue = 4;
}
