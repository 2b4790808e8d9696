/// <summary>
/// Keeps fixed size parameters and derives from the bit count the byte and word counts needed to
/// hold that many bits, or twice as many, rounded up.
/// </summary>
internal sealed class Profile
{
    private readonly int bitCount;
    private readonly int width;
    private readonly int halfWidth;
    private readonly int rank;
    private readonly int level;
    private readonly int rounds;
    private readonly BitPositions positions;
    private readonly int lengthInBytes;
    private readonly int byteCount;
    private readonly int doubleWordCount;
    private readonly int longCount;
    private readonly int doubleLongCount;

    internal Profile(int bitCount, int width, int rank, int lengthInBits, int level, int rounds)
    {
        this.bitCount = bitCount;
        this.width = width;
        this.rank = rank;
        this.level = level;
        this.rounds = rounds;
        // Halving rounds down, as does lengthInBytes: 100 bits gives 12.
        halfWidth = this.width / 2;
        lengthInBytes = lengthInBits / 8;
        // Addition binds tighter than the shift, so each count rounds up. A bitCount of 163 gives
        // 21 bytes, 11 32-bit words for 326 bits, 3 longs, and 6 longs for 326 bits.
        byteCount = bitCount + 7 >> 3;
        doubleWordCount = 2 * bitCount + 31 >> 5;
        longCount = bitCount + 63 >> 6;
        doubleLongCount = 2 * bitCount + 63 >> 6;
        positions = new BitPositions(bitCount);
    }
}
