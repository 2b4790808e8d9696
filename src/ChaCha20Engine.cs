using System;

class ChaCha20Engine : IBlockTransform2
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

    public ChaCha20Engine(int cycles)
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
}
