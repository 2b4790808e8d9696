sealed class WordCipher : TableCipherBase
{
    public int GetBlockSize() => 16;
    private static readonly uint[] MixTable0;
    private static readonly uint[] MixTable1;
    private static readonly uint[] MixTable2;
    private static readonly uint[] MixTable3;
    private static readonly uint[] RoundConstants;
    private static readonly int RoundCount;
    private static readonly int StateWords;
    private static readonly int KeyScheduleWords;
    private readonly uint[] stateA;
    private readonly uint[] stateB;
    private readonly uint[] stateC;
    private readonly uint[] stateD;
    private readonly uint[] roundKeys;
    private bool forEncryption;
    private byte[] workingKey;

    public WordCipher()
    {
        // Working buffers are allocated per instance and sized by the static counts, so instances
        // never share them.
        stateA = new uint[StateWords];
        stateB = new uint[StateWords];
        stateC = new uint[StateWords];
        stateD = new uint[StateWords];
        roundKeys = new uint[KeyScheduleWords];
    }
}
