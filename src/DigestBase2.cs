#pragma warning disable

internal abstract partial class DigestBase2
{
    /// <summary>
    /// Two lengths fixed per subclass through the private constructor, so only the nested types can
    /// derive from this class.
    /// </summary>
    public int FirstLength;
    public int SecondLength;

    private DigestBase2(int first, int second)
    {
        this.FirstLength = first;
        this.SecondLength = second;
    }

    internal sealed partial class PrimaryDigest
        : DigestBase2
    {
        // SHAKE128 and SHAKE256 (the renamer gave the shake digest the name of the HC-128 engine).
        private Org.BouncyCastle.Crypto.Digests.ShakeDigest firstEngine;
        private Org.BouncyCastle.Crypto.Digests.ShakeDigest secondEngine;

        /// <summary>
        /// Passes the pair 168 and 136 to the base and keeps two engines built with sizes 128 and
        /// 256.
        /// </summary>
        public PrimaryDigest() : base(168, 136)
        {
            this.firstEngine = new Org.BouncyCastle.Crypto.Digests.ShakeDigest(128);
            this.secondEngine = new Org.BouncyCastle.Crypto.Digests.ShakeDigest(256);
        }

        // The stream is the seed followed by the nonce, low byte first.
        private static void Init(Org.BouncyCastle.Crypto.Digests.ShakeDigest engine, byte[] seed, ushort nonce)
        {
            engine.Reset();
            byte[] tail = { (byte)nonce, (byte)(nonce >> 8) };
            engine.BlockUpdate(seed, 0, seed.Length);
            engine.BlockUpdate(tail, 0, 2);
        }

        internal override void Absorb(byte[] bytes, ushort off) => Init(firstEngine, bytes, off);

        internal override void Squeeze(byte[] bytes, ushort off) => Init(secondEngine, bytes, off);

        internal override void Absorb(byte[] bytes, int off, int len) => firstEngine.Output(bytes, off, len);

        internal override void Squeeze(byte[] bytes, int off, int len) => secondEngine.Output(bytes, off, len);
    }

    internal sealed partial class SecondaryDigest
        : DigestBase2
    {
        // AES in counter mode.
        private Org.BouncyCastle.Crypto.Modes.SicBlockCipher buffer;

        /// <summary>
        /// Both lengths are 64, with a buffer wrapped around the default digest provider.
        /// </summary>
        public SecondaryDigest() : base(64, 64)
        {
            this.buffer = new Org.BouncyCastle.Crypto.Modes.SicBlockCipher(DigestProvider.CreateDefault());
        }

        // The 32-byte seed is the key; the nonce, low byte first, opens a 12-byte IV.
        private void Init(byte[] key, ushort nonce)
        {
            byte[] iv = new byte[12];
            iv[0] = (byte)nonce;
            iv[1] = (byte)(nonce >> 8);
            buffer.Init(true, new Org.BouncyCastle.Crypto.Parameters.ParametersWithIV(
                new Org.BouncyCastle.Crypto.Parameters.KeyParameter(key, 0, 32), iv));
        }

        // The key stream: zero blocks encrypted into the output.
        private void Stream(byte[] output, int off, int len)
        {
            byte[] zeros = new byte[16];
            byte[] block = new byte[16];
            for (int i = 0; i < len; i += 16)
            {
                buffer.ProcessBlock(zeros, 0, block, 0);
                System.Array.Copy(block, 0, output, off + i, System.Math.Min(16, len - i));
            }
        }

        internal override void Absorb(byte[] bytes, ushort off) => Init(bytes, off);

        internal override void Squeeze(byte[] bytes, ushort off) => Init(bytes, off);

        internal override void Absorb(byte[] bytes, int off, int len) => Stream(bytes, off, len);

        internal override void Squeeze(byte[] bytes, int off, int len) => Stream(bytes, off, len);
    }

    // The ushort overloads start the 128-bit (Absorb) and 256-bit (Squeeze) streams from a seed and
    // a nonce; the int overloads write the next bytes of that stream.
    /// <summary>
    /// The ushort overloads cap the offset at 65535; larger offsets need the int overloads.
    /// </summary>
    internal int StreamBlockBytes => FirstLength;

    internal abstract void Absorb(byte[] bytes, ushort off);

    internal abstract void Squeeze(byte[] bytes, ushort off);

    internal abstract void Absorb(byte[] bytes, int off, int len);

    internal abstract void Squeeze(byte[] bytes, int off, int len);
}
