/*
 * Abstract engine base. Its constructor derives size parameters from a key length and a block size
 * of 16 or 256, and subclasses implement the abstract Apply overloads. The nested subclasses all
 * reuse that constructor: WideEngine chooses its digests by key length, TableEngine holds two
 * Guard digests, and ConfigBlock carries public configuration fields. Every derived field is
 * readonly, so it is fixed once construction finishes.
 */
using System;

internal abstract partial class CipherEngine3
{
    internal readonly bool encrypt;
    internal readonly int keyLength;
    internal readonly uint blockSize;
    internal readonly int wordSize;
    internal readonly int headerSize;
    internal readonly int stateWords;
    internal readonly int lengthBytes;
    internal readonly uint rate;
    internal readonly int rounds;
    internal readonly int layers;
    internal readonly uint capacity;
    internal readonly uint segments;
    internal readonly int workSize;

    public abstract void Apply(byte[] data);
    public abstract byte[] Apply(byte[] data, SecretKeyMaterial key, byte[] seed);
    public abstract void Apply(byte[] data, SecretKeyMaterial key, Span<byte> output);
    public abstract void Apply(byte[] data, SecretKeyMaterial key, byte[] seed, byte[] message, Span<byte> output);
    public abstract ValueRecord Apply(byte[] data, int index, byte[] seed, byte[] publicSeed, byte[] message, int offset, int length);
    public abstract void Apply(byte[] data, SecretKeyMaterial key, byte[] seed, Span<byte> output);
    public abstract void Apply(byte[] output, byte[] data, SecretKeyMaterial key, byte[] seed, int offset);
    public abstract void Apply(byte[] output, byte[] data, byte[] seed, int index, int count, byte[] message, int offset);

    internal CipherEngine3(bool encrypt, int keyLength, uint blockSize, uint rate, int rounds, int layers, uint capacity)
    {
        this.keyLength = keyLength;
        // A blockSize of 16 uses 4-byte words, so stateWords is 8·keyLength/4; for example,
        // keyLength 16 gives 32.
        if (blockSize == 16u)
        {
            wordSize = 4;
            stateWords = 8 * this.keyLength / wordSize;
            // The length field grows with keyLength: up to 8 takes 2 bytes, up to 136 takes 3, up
            // to 256 takes 4, and anything larger throws.
            if (this.keyLength <= 8)
                lengthBytes = 2;
            else if (this.keyLength <= 136)
                lengthBytes = 3;
            else if (this.keyLength <= 256)
                lengthBytes = 4;
            else
                throw new ArgumentException(StringTable.vqk(2071063943));
        }
        else if (blockSize == 256u)
        {
            // A blockSize of 256 uses 8-byte words, so stateWords equals keyLength; lengths up to
            // 1 take 1 byte, and up to 256 take 2.
            wordSize = 8;
            stateWords = 8 * this.keyLength / wordSize;
            if (this.keyLength <= 1)
                lengthBytes = 1;
            else if (this.keyLength <= 256)
                lengthBytes = 2;
            else
                throw new ArgumentException(StringTable.vqk(2071063943));
        }
        else
        {
            // Any block size other than 16 or 256 is rejected before the remaining fields are set.
            throw new ArgumentException(StringTable.vqk(2071063876));
        }
        this.blockSize = blockSize;
        // With blockSize 16 and keyLength 16, this is 32 + 3 = 35.
        headerSize = stateWords + lengthBytes;
        this.encrypt = encrypt;
        this.rate = rate;
        this.rounds = rounds;
        this.layers = layers;
        this.capacity = capacity;
        // Unsigned integer division that truncates; a rate of 0 throws DivideByZeroException.
        segments = capacity / rate;
        // Example: keyLength 16, layers 2, rounds 3, capacity 8, rate 4 and headerSize 35 give (1
        // + 8 + 8 + 140) × 16 = 2512.
        workSize = (1 + this.layers * (1 + this.rounds) + (int)this.capacity + (int)this.rate * headerSize) * this.keyLength;
    }

    internal sealed partial class WideEngine : CipherEngine3
    {
        private flp mac;
        private ehv generator;
        private byte[] macBuffer;
        private IByteStream digest;
        private byte[] digestBuffer;
        private int digestBlockLength;
        private IByteStream seedDigest;
        private byte[] seedBuffer;
        private ICipher2 firstState;
        private ICipher2 secondState;

        public WideEngine(bool encrypt, int keyLength, uint blockSize, uint rate, int rounds, int layers, uint capacity) : base(encrypt, keyLength, blockSize, rate, rounds, layers, capacity)
        {
            seedDigest = new Sha256Digest();
            seedBuffer = new byte[seedDigest.__nd27dc53fd8f90f0db6269986()];
            // A key length of 16 pairs digest, mac and generator with Sha256Digest and a 64-byte
            // block length; any other length uses cyr with 128. seedDigest is Sha256Digest either
            // way.
            if (keyLength == 16)
            {
                digest = new Sha256Digest();
                mac = new flp((IByteStream)new Sha256Digest());
                generator = new ehv(new Sha256Digest());
                digestBlockLength = 64;
            }
            else
            {
                digest = new cyr();
                mac = new flp((IByteStream)new cyr());
                generator = new ehv(new cyr());
                digestBlockLength = 128;
            }
            // Both buffers are sized from the mac and digest chosen above, so they follow that
            // branch.
            macBuffer = new byte[mac.__n028629f242c8a70f6a425e45()];
            digestBuffer = new byte[digest.__nd27dc53fd8f90f0db6269986()];
        }
    }

    internal sealed partial class TableEngine : CipherEngine3
    {
        private IDigest3 leftDigest;
        private IDigest3 rightDigest;

        public TableEngine(bool encrypt, int keyLength, uint blockSize, uint rate, int rounds, int layers, uint capacity) : base(encrypt, keyLength, blockSize, rate, rounds, layers, capacity)
        {
            // Two separate Guard instances, each constructed with 256.
            leftDigest = new Guard(256);
            rightDigest = new Guard(256);
        }
    }

    internal sealed partial class SimpleEngine : CipherEngine3
    {
        private fd engine;
    }

    internal sealed partial class ConfigBlock : CipherEngine3
    {
        public app Config;
        public ContextSnapshot transport;
        public ClonedState profile;
    }
}
