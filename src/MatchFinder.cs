/// <summary>
/// Keeps a key buffer, logN and a parameter set, builds a table, a header and a record bound to
/// that header, and derives key and signature sizes from logN.
/// </summary>
internal sealed class MatchFinder {
    private Table2 table;
    private TableRecord record;
    private Header2 header;
    private KeyBuffer buffer;
    private uint logN;
    private uint parameterSet;
    private int signatureSize;
    private int publicKeySize;
    private int privateKeySize;
    internal MatchFinder(KeyBuffer buffer, uint logN, uint parameterSet) {
        this.logN = logN;
        table = new Table2();
        header = new Header2();
        record = new TableRecord(header);
        this.buffer = buffer;
        this.parameterSet = parameterSet;
        // n is 2^logN, so logN 10 gives n 1024 and a public key size of 1 + 1792 = 1793.
        int n = 1 << (int)logN;
        publicKeySize = 1 + 14 * n / 8;
        if (logN == 10u) {
            privateKeySize = 2305;
            signatureSize = 1330;
            return;
        }
        if (logN == 9u || logN == 8u) {
            // For logN 9, n 512 gives 1 + 768 + 512 = 1281, and logN 8 uses the same formula.
            privateKeySize = 1 + 6 * n * 2 / 8 + n;
            signatureSize = 690;
            return;
        }
        if (logN == 7u || logN == 6u) {
            // For logN 7, n 128 gives 1 + 224 + 128 = 353.
            privateKeySize = 1 + 7 * n * 2 / 8 + n;
            signatureSize = 690;
            return;
        }
        // Any other logN, such as 5 with n 32, gives 1 + 64 + 32 = 97.
        privateKeySize = 1 + n * 2 + n;
        signatureSize = 690;
    }
}
