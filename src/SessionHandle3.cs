internal sealed partial class SessionHandle3 : IByteStream, ICipher2
{
	private readonly PackedBitSet bits;

	public SessionHandle3(int width, int height)
	{
		bits = new PackedBitSet(width, height);
		// Initializes the bit set with no parameters. The copy constructor skips this and takes
		// the other instance's state instead.
		ajvs(null);
	}

	public SessionHandle3(SessionHandle3 other)
	{
		bits = new PackedBitSet(other.bits);
	}

	private void ajvs(ChunkStore parameters) => bits.Init(parameters);

	/// <summary>
	/// All three size methods return bits.ntd(), while the block size comes from bits.nte().
	/// </summary>
	public int GetSize() => bits.ntd();

	public int __nd27dc53fd8f90f0db6269986() => bits.ntd();

	public int GetLength() => bits.ntd();

	public int GetBlockSize() => bits.nte();

	public void BlockUpdate(byte[] input, int offset, int length) => bits.BlockUpdate(input, offset, length);

	public int Read(byte[] output, int offset) => bits.DoFinal(output, offset);

	public void Reset() => bits.Reset();
}
