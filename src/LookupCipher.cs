using System.Collections.Generic;

internal sealed class LookupCipher : TableCipherBase
{
    public int GetBlockSize() => 8;
    private byte[] sBox;
    private int[] workingKey;
    private bool forEncryption;
    private static readonly byte[] DefaultSBox;
    private static readonly byte[] SBox2;
    private static readonly byte[] SBox3;
    private static readonly byte[] SBox4;
    private static readonly byte[] SBox5;
    private static readonly byte[] SBox6;
    private static readonly byte[] SBox7;
    private static readonly byte[] SBox8;
    private static readonly System.Collections.Generic.Dictionary<string, byte[]> SBoxes;
    public LookupCipher()
    {
        sBox = DefaultSBox;
    }
}
