sealed partial class AesEngine : TableCipherBase
{
    public int GetBlockSize() => 16;
    private static readonly byte[,] permutations;
    private bool encrypting;
    private int[] mdsTable0;
    private int[] mdsTable1;
    private int[] mdsTable2;
    private int[] mdsTable3;
    private int[] subKeys;
    private int[] sBox;
    private int keyWordCount;
    private byte[] workingKey;

    /// <summary>
    /// Builds four 256-entry tables from the two rows of permutations. Tables 0 and 2 use row 1,
    /// and tables 1 and 3 use row 0.
    /// </summary>
    public AesEngine()
    {
        mdsTable0 = new int[256];
        mdsTable1 = new int[256];
        mdsTable2 = new int[256];
        mdsTable3 = new int[256];
        var values = new int[2];
        int value;
        var mulX = new int[2];
        var mulY = new int[2];
        for (var i = 0; i < 256; i++)
        {
            // Each byte is masked to 8 bits so the shifted bytes packed below never overlap.
            value = permutations[0, i] & 0xFF;
            values[0] = value;
            mulX[0] = amxv(value) & 0xFF;
            mulY[0] = amxw(value) & 0xFF;
            value = permutations[1, i] & 0xFF;
            values[1] = value;
            mulX[1] = amxv(value) & 0xFF;
            mulY[1] = amxw(value) & 0xFF;
            // For example, value 0x12, mulX 0x34 and mulY 0x56 give the entry 0x56563412.
            mdsTable0[i] = values[1] | (mulX[1] << 8) | (mulY[1] << 16) | (mulY[1] << 24);
            mdsTable1[i] = mulY[0] | (mulY[0] << 8) | (mulX[0] << 16) | (values[0] << 24);
            mdsTable2[i] = mulX[1] | (mulY[1] << 8) | (values[1] << 16) | (mulY[1] << 24);
            mdsTable3[i] = mulX[0] | (values[0] << 8) | (mulY[0] << 16) | (mulX[0] << 24);
        }
    }

    /// <summary>x shifted right once in GF(2^8) modulo the MDS polynomial 0x169.</summary>
    private static int Lfsr1(int x) => (x >> 1) ^ ((x & 0x01) != 0 ? 0xB4 : 0);

    /// <summary>x shifted right twice in GF(2^8) modulo the MDS polynomial 0x169.</summary>
    private static int Lfsr2(int x) => (x >> 2) ^ ((x & 0x02) != 0 ? 0xB4 : 0) ^ ((x & 0x01) != 0 ? 0x5A : 0);

    /// <summary>x times the MDS entry 0x5B.</summary>
    private static int amxv(int x) => x ^ Lfsr2(x);

    /// <summary>x times the MDS entry 0xEF.</summary>
    private static int amxw(int x) => x ^ Lfsr1(x) ^ Lfsr2(x);
}
