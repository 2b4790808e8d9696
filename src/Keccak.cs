using System;

internal sealed partial class Keccak : TableCipherBase
{
    public int GetBlockSize() => blockSizeBytes;

    /// <summary>Block size in bytes, as the Skein engine asks for it.</summary>
    public int __n12936f00cc483a34f8aa2ad9() => blockSizeBytes;
    /// <summary>
    /// Precomputed i mod 17, 9, 5 and 3 for i in 0..79, so the round code can use lookups instead
    /// of division. For example, Mod17[20] is 3.
    /// </summary>
    private static readonly int[] Mod9 = new int[80];
    private static readonly int[] Mod17 = new int[Mod9.Length];
    private static readonly int[] Mod5 = new int[Mod9.Length];
    private static readonly int[] Mod3 = new int[Mod9.Length];
    private readonly int blockSizeBytes;
    private readonly int words;
    private readonly ulong[] currentBlock;
    private readonly ulong[] tweak;
    private readonly ulong[] keySchedule;
    private readonly Keccak.LaneOperations operations;
    private bool forEncryption;
    static Keccak()
    {
        for (int i = 0; i < Mod9.Length; ++i)
        {
            Mod17[i] = i % 17;
            Mod9[i] = i % 9;
            Mod5[i] = i % 5;
            Mod3[i] = i % 3;
        }
    }
    public Keccak(int blockSizeBits)
    {
        // Bits become bytes, then 64-bit words. For example, 512 bits gives 64 bytes and 8 words.
        this.tweak = new ulong[5]; this.blockSizeBytes = blockSizeBits / 8;
        this.words = blockSizeBytes / 8;
        this.currentBlock = new ulong[words];
        // The key schedule holds 2*words+1 entries: 17 for 512 bits.
        this.keySchedule = new ulong[2 * words + 1];
        switch (blockSizeBits)
        {
            case 256: operations = new Lanes256(keySchedule, tweak); break;
            case 512: operations = new Lanes512(keySchedule, tweak); break;
            case 1024: operations = new Lanes1024(keySchedule, tweak); break;
            // Only 256-, 512- and 1024-bit blocks are supported. Any other size throws.
            default: throw new ArgumentException(StringTable.Get(2071090534));
        }
    }

    private abstract class LaneOperations
    {
        protected readonly ulong[] tweak;
        protected readonly ulong[] key;
        internal abstract void Forward(ulong[] input, ulong[] output);
        internal abstract void Inverse(ulong[] input, ulong[] output);
        protected LaneOperations(ulong[] key, ulong[] tweak) { this.key = key; this.tweak = tweak; }
    }

    /// <summary>Threefish-256 rounds over the shared key schedule and tweak.</summary>
    private sealed class Lanes256 : LaneOperations
    {
        public Lanes256(ulong[] key, ulong[] tweak) : base(key, tweak) { }

        internal override void Forward(ulong[] input, ulong[] output) => RunBlock(true, 256, key, tweak, input, output);

        internal override void Inverse(ulong[] input, ulong[] output) => RunBlock(false, 256, key, tweak, input, output);
    }

    /// <summary>Threefish-512 rounds over the shared key schedule and tweak.</summary>
    private sealed class Lanes512 : LaneOperations
    {
        public Lanes512(ulong[] key, ulong[] tweak) : base(key, tweak) { }

        internal override void Forward(ulong[] input, ulong[] output) => RunBlock(true, 512, key, tweak, input, output);

        internal override void Inverse(ulong[] input, ulong[] output) => RunBlock(false, 512, key, tweak, input, output);
    }

    /// <summary>Threefish-1024 rounds over the shared key schedule and tweak.</summary>
    private sealed class Lanes1024 : LaneOperations
    {
        public Lanes1024(ulong[] key, ulong[] tweak) : base(key, tweak) { }

        internal override void Forward(ulong[] input, ulong[] output) => RunBlock(true, 1024, key, tweak, input, output);

        internal override void Inverse(ulong[] input, ulong[] output) => RunBlock(false, 1024, key, tweak, input, output);
    }

    /// <summary>
    /// One Threefish block by the package's engine, keyed with the first words of the schedule
    /// (the raw key) and the first two tweak words.
    /// </summary>
    private static void RunBlock(bool encrypt, int blockSizeBits, ulong[] key, ulong[] tweak, ulong[] input, ulong[] output)
    {
        int words = blockSizeBits / 64;
        byte[] keyBytes = new byte[words * 8];
        byte[] tweakBytes = new byte[16];
        byte[] block = new byte[words * 8];
        for (int i = 0; i < words; i++)
        {
            System.Buffers.Binary.BinaryPrimitives.WriteUInt64LittleEndian(keyBytes.AsSpan(i * 8), key[i]);
            System.Buffers.Binary.BinaryPrimitives.WriteUInt64LittleEndian(block.AsSpan(i * 8), input[i]);
        }
        System.Buffers.Binary.BinaryPrimitives.WriteUInt64LittleEndian(tweakBytes.AsSpan(0), tweak[0]);
        System.Buffers.Binary.BinaryPrimitives.WriteUInt64LittleEndian(tweakBytes.AsSpan(8), tweak[1]);
        var engine = new Org.BouncyCastle.Crypto.Engines.ThreefishEngine(blockSizeBits);
        engine.Init(encrypt, new Org.BouncyCastle.Crypto.Parameters.TweakableBlockCipherParameters(
            new Org.BouncyCastle.Crypto.Parameters.KeyParameter(keyBytes), tweakBytes));
        engine.ProcessBlock(block, 0, block, 0);
        for (int i = 0; i < words; i++)
        {
            output[i] = System.Buffers.Binary.BinaryPrimitives.ReadUInt64LittleEndian(block.AsSpan(i * 8));
        }
    }
}
