using System;

/// <summary>
/// The package's HC-128 engine (tables P and Q of 512 words, a 4-byte output buffer, a counter):
/// the work is done by <see cref="Org.BouncyCastle.Crypto.Engines.HC128Engine"/>.
/// </summary>
internal sealed class DigestEngine : Org.BouncyCastle.Crypto.Engines.HC128Engine, IBlockTransform2 {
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
    public void Configure(bool forEncryption, KeyInfo key) => Init(forEncryption, key);
    public byte Transform(byte input) => ReturnByte(input);
    public void Transform(byte[] input, int inputOffset, int length, byte[] output, int outputOffset) => ProcessBytes(input, inputOffset, length, output, outputOffset);
    public void Transform(ReadOnlySpan<byte> input, Span<byte> output) => ProcessBytes(input, output);
}
