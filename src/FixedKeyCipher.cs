/// <summary>
/// Sets up a cipher whose word width is a quarter of the chosen key length: 128, 160, 192, 224 and
/// 256 bits give words of 32, 40, 48, 56 and 64 bits. Each case also picks the matching pair of
/// tables, at index 0 to 4, from FirstTables and SecondTables. The word mask keeps the low wordBits
/// bits, from 2^32 - 1 up to all 64 bits written as -1. GetBlockSize returns half the word width,
/// so a 128-bit key gives 16 and a 256-bit key gives 32. Any other length throws before bitLength
/// is stored.
/// </summary>
internal sealed class FixedKeyCipher : TableCipherBase {
    public int GetBlockSize() => wordBits / 2;
    private static readonly int ConstantA;
    private static readonly int ConstantB;
    private static readonly byte[] TableA;
    private static readonly byte[] TableB;
    private static readonly byte[] TableC;
    private static readonly byte[] TableD;
    private static readonly byte[] TableE;
    private static readonly byte[][] FirstTables;
    private static readonly byte[][] SecondTables;
    private int wordBits;
    private long wordMask;
    private int position;
    private int bitLength;
    private long[][] roundKeys;
    private long stateA;
    private long stateB;
    private long stateC;
    private long stateD;
    private bool initialized;
    private byte[] firstTable;
    private byte[] secondTable;
    public FixedKeyCipher(int bitLength) {
        switch (bitLength) {
            case 128: {
                this.wordBits = 32;
                this.wordMask = 4294967295L;
                this.firstTable = FirstTables[0];
                this.secondTable = SecondTables[0];
                break;
            }
            case 160: {
                this.wordBits = 40;
                this.wordMask = 1099511627775L;
                this.firstTable = FirstTables[1];
                this.secondTable = SecondTables[1];
                break;
            }
            case 192: {
                this.wordBits = 48;
                this.wordMask = 281474976710655L;
                this.firstTable = FirstTables[2];
                this.secondTable = SecondTables[2];
                break;
            }
            case 224: {
                this.wordBits = 56;
                this.wordMask = 72057594037927935L;
                this.firstTable = FirstTables[3];
                this.secondTable = SecondTables[3];
                break;
            }
            case 256: {
                this.wordBits = 64;
                this.wordMask = -1L;
                this.firstTable = FirstTables[4];
                this.secondTable = SecondTables[4];
                break;
            }
            default: {
                throw new System.ArgumentException(StringTable.GetString(2071087965));
            }
        }

        this.bitLength = bitLength;
    }
}
