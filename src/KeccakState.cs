internal sealed class KeccakState : TableCipherBase
{
    public int GetBlockSize() => 16;
    private bool initialized;
    private bool encrypting;
    private uint[] keyWords = new uint[4];
    /// <summary>
    /// Thirty-two round keys each for the forward and inverse directions, derived from a four-word
    /// key.
    /// </summary>
    private uint[] roundKeys = new uint[32];
    private uint[] inverseRoundKeys = new uint[32];
    public KeccakState()
    {
        initialized = false;
    }
}
