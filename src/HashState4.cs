/// <summary>
/// SHA-1 as a digest stream: 20-byte output, 64-byte blocks.
/// </summary>
internal sealed class HashState4 : IByteStream
{
	private readonly Org.BouncyCastle.Crypto.Digests.Sha1Digest digest = new Org.BouncyCastle.Crypto.Digests.Sha1Digest();

	public int GetSize()
	{
		return digest.GetDigestSize();
	}

	public int __nd27dc53fd8f90f0db6269986()
	{
		return digest.GetDigestSize();
	}

	public int GetLength()
	{
		return digest.GetDigestSize();
	}

	public int GetBlockSize()
	{
		return digest.GetByteLength();
	}

	public void BlockUpdate(byte[] input, int offset, int length)
	{
		digest.BlockUpdate(input, offset, length);
	}

	public int Read(byte[] output, int offset)
	{
		return digest.DoFinal(output, offset);
	}

	public void Reset()
	{
		digest.Reset();
	}
}
