using System;

/// <summary>
/// The package's Salsa20 engine (same constants, state of 16 words, 64-byte key stream, even round
/// count): the work is done by <see cref="Org.BouncyCastle.Crypto.Engines.Salsa20Engine"/>.
/// </summary>
class ChaCha20Engine : Org.BouncyCastle.Crypto.Engines.Salsa20Engine, IBlockTransform2
{
    private static readonly uint[] Constants = Pbkdf2.bnpa(Transcoder.ammp(StringTable.vqk(2071090908)), 0, 8);
    public static readonly int DefaultRounds = 20;
    protected int rounds;
    internal int index;
    internal uint[] engineState;
    internal uint[] workingState;
    internal byte[] keyStream;
    internal bool initialised;
    private uint counter0;
    private uint counter1;
    private uint counter2;

    public ChaCha20Engine()
        : this(DefaultRounds)
    {
    }

    public ChaCha20Engine(int cycles)
        : base(cycles)
    {
        // The round count must be positive and even: 20 passes, while 0 or 7 throw.
        if (cycles <= 0 || (cycles & 1) != 0)
        {
            throw new ArgumentException(StringTable.vqk(2071087373));
        }
        rounds = cycles;
        // The state is 16 32-bit words, and the key stream buffer is 64 bytes (0x3c + 4), one
        // whole state.
        engineState = new uint[16];
        workingState = new uint[16];
        keyStream = new byte[0x3c + 4];
    }

    public void Configure(bool forEncryption, KeyInfo key) => Init(forEncryption, key);

    public byte Transform(byte input) => ReturnByte(input);

    public void Transform(byte[] input, int inputOffset, int length, byte[] output, int outputOffset) => ProcessBytes(input, inputOffset, length, output, outputOffset);

    public void Transform(ReadOnlySpan<byte> input, Span<byte> output) => ProcessBytes(input, output);
}
