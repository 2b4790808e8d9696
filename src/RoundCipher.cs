using System.Collections.Generic;

internal sealed class RoundCipher : TableCipherBase
{
    public int GetBlockSize() => 16;
    private int[] keySchedule;
    private static readonly int Rounds = 20;
    private bool forEncryption;
    private static readonly int P32 = -1209970333;
    private static readonly int Q32 = -1640531527;
    /// <summary>
    /// 2^5 = 32, so the cipher works on 32-bit words.
    /// </summary>
    private static readonly int LogWordBits = 5;
}
