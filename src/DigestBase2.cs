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
        private DigestEngine firstEngine;
        private DigestEngine secondEngine;

        /// <summary>
        /// Passes the pair 168 and 136 to the base and keeps two engines built with sizes 128 and
        /// 256.
        /// </summary>
        public PrimaryDigest() : base(168, 136)
        {
            this.firstEngine = new DigestEngine(128);
            this.secondEngine = new DigestEngine(256);
        }
    }

    internal sealed partial class SecondaryDigest
        : DigestBase2
    {
        private SizedBlockBuffer buffer;

        /// <summary>
        /// Both lengths are 64, with a buffer wrapped around the default digest provider.
        /// </summary>
        public SecondaryDigest() : base(64, 64)
        {
            this.buffer = new SizedBlockBuffer(DigestProvider.CreateDefault());
        }
    }

    /// <summary>
    /// The ushort overloads cap the offset at 65535; larger offsets need the int overloads.
    /// </summary>
    internal int StreamBlockBytes => FirstLength;

    internal abstract void Absorb(byte[] bytes, ushort off);

    internal abstract void Squeeze(byte[] bytes, ushort off);

    internal abstract void Absorb(byte[] bytes, int off, int len);

    internal abstract void Squeeze(byte[] bytes, int off, int len);
}
