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
}
