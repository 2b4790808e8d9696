internal abstract partial class CipherSchedule
{
    /// <summary>
    /// Every size field is set in the constructor and stays fixed after that. The derived ones
    /// (wordSize, wordCount, extraWords, rowBytes, stepCount, tableSize) come only from the six
    /// arguments.
    /// </summary>
    internal readonly int keyLength;
    internal readonly int blockSize;
    internal readonly int wordSize;
    internal readonly int rowBytes;
    internal readonly int wordCount;
    internal readonly int extraWords;
    internal readonly int rounds;
    internal readonly int gamma;
    internal readonly int alpha;
    internal readonly int beta;
    internal readonly int stepCount;
    internal readonly int tableSize;

    /// <summary>
    /// One shared all-zero 128-byte array used by every schedule.
    /// </summary>
    private static readonly byte[] emptyBlock = new byte[128];

    internal CipherSchedule(
        int keyLength,
        int blockSize,
        int rounds,
        int gamma,
        int alpha,
        int beta)
    {
        this.keyLength = keyLength;
        // Only block sizes 16 and 256 are accepted. Each branch fixes wordSize and checks
        // keyLength against its own ceiling before any other field is set, so a rejected key
        // throws before the schedule's other sizes are stored.
        if (blockSize == 16)
        {
            this.wordSize = 4;
            // For block size 16, wordCount is twice keyLength: keyLength 16 gives 8*16/4 = 32.
            // extraWords then steps from 2 to 3 to 4 as keyLength passes 8 and then 136, and
            // anything above 256 throws. A zero or negative keyLength falls in the first case.
            this.wordCount = (8 * this.keyLength) / this.wordSize;
            if (this.keyLength <= 8)
            {
                this.extraWords = 2;
            }
            else if (this.keyLength <= 136)
            {
                this.extraWords = 3;
            }
            else if (this.keyLength <= 256)
            {
                this.extraWords = 4;
            }
            else
            {
                throw new System.ArgumentException(StringTable.vqk(2071063943));
            }
        }
        else if (blockSize == 256)
        {
            this.wordSize = 8;
            // With wordSize 8, wordCount equals keyLength. extraWords is 1 up to keyLength 1 and 2
            // up to 256; above that the constructor throws.
            this.wordCount = (8 * this.keyLength) / this.wordSize;
            if (this.keyLength <= 1)
            {
                this.extraWords = 1;
            }
            else if (this.keyLength <= 256)
            {
                this.extraWords = 2;
            }
            else
            {
                throw new System.ArgumentException(StringTable.vqk(2071063943));
            }
        }
        else
        {
            throw new System.ArgumentException(StringTable.vqk(2071063876));
        }
        this.blockSize = blockSize;
        this.rowBytes = this.wordCount + this.extraWords;
        this.rounds = rounds;
        this.gamma = gamma;
        this.alpha = alpha;
        this.beta = beta;
        // This is integer division: beta 5 over rounds 2 gives 2, and rounds 0 throws
        // DivideByZeroException.
        this.stepCount = beta / rounds;
        // Example: keyLength 16 with block size 16 gives rowBytes 32 + 3 = 35. With rounds 2,
        // gamma 1, alpha 3 and beta 4 the size is (1 + 3*2 + 4 + 2*35) * 16 = 81 * 16 = 1296.
        this.tableSize = (1 + (this.alpha * (1 + this.gamma)) + this.beta + (this.rounds * this.rowBytes)) * this.keyLength;
    }

    public abstract void SetKey(byte[] p0);
    public abstract void EncryptBlock(FixedBlock2 p0, byte[] p1, int p2);
    public abstract void EncryptBlockTo(FixedBlock2 p0, byte[] p1, int p2, byte[] p3, int p4);
    public abstract void DecryptBlockTo(FixedBlock2 p0, byte[] p1, int p2, byte[] p3, int p4);
    public abstract ChunkHeader Transform(byte[] p0, int p1, byte[] p2, byte[] p3, byte[] p4, int p5, int p6);
    public abstract void ProcessBlock(FixedBlock2 p0, byte[] p1, byte[] p2, int p3);
    public abstract void ProcessBlockInverse(FixedBlock2 p0, byte[] p1, byte[] p2, int p3);
    public abstract void ProcessStream(byte[] p0, byte[] p1, byte[] p2, int p3, int p4, byte[] p5, int p6);

    internal sealed partial class TableSchedule : CipherSchedule
    {
        private readonly IDigest3 digest;
        private readonly byte[] buffer;

        public TableSchedule(int keyLength, int blockSize, int rounds, int gamma, int alpha, int beta)
            : base(keyLength, blockSize, rounds, gamma, alpha, beta)
        {
            this.digest = new Guard(256);
            this.buffer = new byte[keyLength];
        }
    }

    internal sealed partial class StreamSchedule : CipherSchedule
    {
        private flp keyedDigest;
        private ehv generator;
        private byte[] keyedOutput;
        private IByteStream digest;
        private byte[] digestOutput;
        private IByteStream hashDigest;
        private byte[] hashOutput;
        private ICipher2 firstCipher;
        private ICipher2 secondCipher;

        public StreamSchedule(int keyLength, int blockSize, int rounds, int gamma, int alpha, int beta)
            : base(keyLength, blockSize, rounds, gamma, alpha, beta)
        {
            // The hash digest is SHA-256 for every key length; only the other three helpers depend
            // on keyLength.
            this.hashDigest = new Sha256Digest();
            this.hashOutput = new byte[this.hashDigest.__nd27dc53fd8f90f0db6269986()];
            // keyLength 16 selects SHA-256 for the plain digest, the flp and the ehv. Every other
            // length selects cyr for all three.
            if (keyLength == 16)
            {
                this.digest = new Sha256Digest();
                this.keyedDigest = new flp(new Sha256Digest());
                this.generator = new ehv(new Sha256Digest());
            }
            else
            {
                this.digest = new cyr();
                this.keyedDigest = new flp(new cyr());
                this.generator = new ehv(new cyr());
            }
            // These buffers are sized after the branch because their lengths come from whichever
            // digest was chosen.
            this.keyedOutput = new byte[this.keyedDigest.__n028629f242c8a70f6a425e45()];
            this.digestOutput = new byte[this.digest.__nd27dc53fd8f90f0db6269986()];
        }
    }
}
