internal sealed class DigestEngine : IBlockTransform2 {
    private uint counter;
    private byte[] key = null;
    private byte[] iv;
    private bool initialized;
    private int bufferIndex;
    /// <summary>
    /// Two 512-word tables plus a 4-byte output buffer; the key starts unset.
    /// </summary>
    private readonly uint[] tableP = new uint[512];
    private readonly uint[] tableQ = new uint[512];
    private readonly byte[] buffer = new byte[4];
    public DigestEngine() {
    }
}
