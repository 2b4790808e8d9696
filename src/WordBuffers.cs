using System.Collections.Generic;

internal sealed class WordBuffers : TableCipherBase
{
    public int GetBlockSize() => 16;
    private uint[] roundKeys = new uint[96];
    private uint[] state = new uint[8];
    private uint[] temp = new uint[12];
    private bool initialised;
    private bool forEncryption;
    private static readonly uint[] Constants;
    private static readonly byte[] Table;
    public WordBuffers()
    {
        initialised = false;
    }
}
