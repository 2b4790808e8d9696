using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal sealed partial class PackedBitSet : ICipher2
{
    public PackedBitSet(int stateBits, int outputBits)
    {
        // The output length must be whole bytes. For example, 256 bits gives outputBytes = 32, and
        // 260 bits throws.
        if (outputBits % 8 != 0)
        {
            throw new ArgumentException("m must be a multiple of 8" + outputBits.ToString());
        }
        this.outputBytes = outputBits / 8;
        this.digest = new Keccak(stateBits);
        this.store = new PackedBitSet.BitStore(this, this.digest.__n12936f00cc483a34f8aa2ad9());
    }

    /// <summary>
    /// The other instance's byte sizes are turned back into bit counts so the main constructor's
    /// multiple-of-8 check passes.
    /// </summary>
    public PackedBitSet(PackedBitSet other) : this(other.nte() * 8, other.ntd() * 8)
    {
        this.ntd(other);
    }

    private readonly Keccak digest;

    private readonly int outputBytes;

    private ulong[] chainValue;

    private ulong[] initialChainValue;

    private byte[] keyBytes;

    private PackedBitSet.BitEntry[] preMessageEntries;

    private PackedBitSet.BitEntry[] postMessageEntries;

    private readonly PackedBitSet.BitStore store;

    private readonly byte[] singleByte = new byte[1];

    private static readonly IDictionary<int, ulong[]> initialStates;

    private sealed class BitStore
    {
        public BitStore(PackedBitSet owner, int size)
        {
            this.owner = owner;
            this.buffer = new byte[size];
            // One word holds 8 bytes. A size that is not a multiple of 8 leaves its tail bytes out
            // of words.
            this.words = new ulong[this.buffer.Length / 8];
        }

        private readonly PackedBitSet.BitHeader header = new PackedBitSet.BitHeader();

        private readonly PackedBitSet owner;

        private byte[] buffer;

        private int position;

        private ulong[] words;

        /// <summary>Takes over the other store's pending bytes, position and header.</summary>
        public void CopyFrom(BitStore other)
        {
            Array.Copy(other.buffer, 0, this.buffer, 0, this.buffer.Length);
            this.position = other.position;
            Array.Copy(other.words, 0, this.words, 0, this.words.Length);
            this.header.CopyFrom(other.header);
        }
    }

    public sealed class BitEntry
    {
        public BitEntry(int type, byte[] value)
        {
            this.type = type;
            this.value = value;
        }

        public int Type
        {
            get
            {
                return this.type;
            }
        }

        public byte[] Value
        {
            get
            {
                return this.value;
            }
        }

        private int type;

        private byte[] value;
    }

    private sealed partial class BitHeader
    {
        public BitHeader()
        {
            this.nts();
        }

        public uint Type
        {
            get
            {
                // Type is kept in bits 56 to 61 of the second word, a 6-bit range from 0 to 63.
                return (uint)(this.words[1] >> 56 & 63UL);
            }
            set
            {
                // Only the low 6 bits of value are stored. For example, 70 is stored as 6.
                this.words[1] = (this.words[1] & 18446743798831644672UL) | ((value & 63UL) << 56);
            }
        }

        public override string ToString()
        {
            return string.Concat(new string[]
            {
                this.Type.ToString(),
                " | ",
                this.bkem().ToString(),
                " | ",
                this.ntt().ToString()
            });
        }

        private ulong[] words = new ulong[2];

        private bool flag;

        private const ulong FirstBit = 1UL << 62;

        private const ulong FinalBit = 1UL << 63;

        /// <summary>Starts a new chain: position zero, type zero, first block set.</summary>
        public void nts()
        {
            this.words[0] = 0UL;
            this.words[1] = 0UL;
            this.flag = false;
            this.words[1] |= FirstBit;
        }

        /// <summary>True while the first block of the chain is pending.</summary>
        public bool bkem() => (this.words[1] & FirstBit) != 0;

        /// <summary>True for the last block of the chain.</summary>
        public bool ntt() => (this.words[1] & FinalBit) != 0;

        /// <summary>Takes over the other header's words and flag.</summary>
        public void CopyFrom(BitHeader other)
        {
            this.words = (ulong[])other.words.Clone();
            this.flag = other.flag;
        }
    }

    private sealed class HeaderWriter
    {
        public HeaderWriter(long length)
        {
            // Bytes 0 to 5 are fixed header bytes. The length goes in little by little from offset
            // 8, and bytes 6 and 7 stay zero.
            this.bytes[0] = 83;
            this.bytes[1] = 72;
            this.bytes[2] = 65;
            this.bytes[3] = 51;
            this.bytes[4] = 1;
            this.bytes[5] = 0;
            hhy.bahh((ulong)length, this.bytes, 8);
        }

        private byte[] bytes = new byte[32];
    }

    /// <summary>Output size in bytes.</summary>
    internal int ntd() => this.outputBytes;

    /// <summary>State (block) size in bytes.</summary>
    internal int nte() => this.digest.GetBlockSize();

    /// <summary>
    /// Takes over the other engine's chain, key, parameters and pending block; both must have the
    /// same state and output sizes.
    /// </summary>
    private void ntd(PackedBitSet other)
    {
        if (other.nte() != this.nte() || other.outputBytes != this.outputBytes)
        {
            throw new InvalidOperationException("other engine has a different state or output size");
        }
        this.chainValue = CloneOrNull(other.chainValue);
        this.initialChainValue = CloneOrNull(other.initialChainValue);
        this.keyBytes = CloneOrNull(other.keyBytes);
        this.preMessageEntries = CloneOrNull(other.preMessageEntries);
        this.postMessageEntries = CloneOrNull(other.postMessageEntries);
        this.store.CopyFrom(other.store);
        this.engine = (Org.BouncyCastle.Crypto.Digests.SkeinEngine)other.Engine.Copy();
    }

    private static T[] CloneOrNull<T>(T[] array) => array == null ? null : (T[])array.Clone();

    /// <summary>The package's Skein engine of the same state and output sizes, which does the hashing.</summary>
    private Org.BouncyCastle.Crypto.Digests.SkeinEngine engine;

    private Org.BouncyCastle.Crypto.Digests.SkeinEngine Engine =>
        this.engine ??= new Org.BouncyCastle.Crypto.Digests.SkeinEngine(this.digest.GetBlockSize() * 8, this.outputBytes * 8);

    /// <summary>Starts the engine with the given parameters (key, personalisation...), or plain with null.</summary>
    internal void Init(ChunkStore parameters)
    {
        Org.BouncyCastle.Crypto.Parameters.SkeinParameters converted = null;
        if (parameters != null)
        {
            var builder = new Org.BouncyCastle.Crypto.Parameters.SkeinParameters.Builder();
            foreach (KeyValuePair<int, byte[]> chunk in parameters.GetChunks())
            {
                builder.Set(chunk.Key, chunk.Value);
            }
            converted = builder.Build();
        }
        this.Engine.Init(converted);
    }

    internal void Update(byte input) => this.Engine.Update(input);

    internal void BlockUpdate(byte[] input, int offset, int length) => this.Engine.BlockUpdate(input, offset, length);

    /// <summary>Writes the output at <paramref name="offset"/> and starts over; returns the bytes written.</summary>
    internal int DoFinal(byte[] output, int offset) => this.Engine.DoFinal(output, offset);

    internal void Reset() => this.Engine.Reset();
}
