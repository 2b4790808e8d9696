/// <summary>
/// An engine that reports 8-byte blocks and shares eight static word tables and static round and
/// block limits. Each instance has its own key, 17 counters and 17 words, and rounds starts at
/// RoundLimit; the constructor does nothing more.
/// </summary>
internal class Blake2Engine : TableCipherBase {
    public int GetBlockSize() => 8;
    private static readonly uint[] Table0;
    private static readonly uint[] Table1;
    private static readonly uint[] Table2;
    private static readonly uint[] Table3;
    private static readonly uint[] Table4;
    private static readonly uint[] Table5;
    private static readonly uint[] Table6;
    private static readonly uint[] Table7;
    internal static readonly int RoundLimit;

    internal static readonly int BlockLimit;

    private bool initialized;
    private byte[] key;
    private int[] counters = new int[17];
    private uint[] words = new uint[17];
    private int rounds = RoundLimit;
    public Blake2Engine() {
    }
}
