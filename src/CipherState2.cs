internal sealed partial class CipherState2 : IByteStream, ICipher2
{
	private static readonly long[] Table1;
	private static readonly long[] Table2;
	private static readonly long[] Table3;
	private static readonly long[] Table4;

	private long _stateA;
	private long _stateB;
	private long _stateC;
	private long _byteCount;
	private int _bufferOffset;
	private int _wordOffset;

	private byte[] _buffer = new byte[8];
	private long[] _words = new long[8];

	public CipherState2()
	{
		Reset();
	}

	/// <summary>
	/// Clones the other instance's digest state instead of sharing it, so the two can then be
	/// updated independently.
	/// </summary>
	public CipherState2(CipherState2 other)
	{
		Reset(other);
	}

	/// <summary>The package's digest of this algorithm, which does the hashing.</summary>
	private Org.BouncyCastle.Crypto.IDigest engine;

	/// <summary>
	/// GetSize, __nd27dc53fd8f90f0db6269986 and GetLength all report the digest's output size in
	/// bytes, while GetBlockSize reports its internal block length.
	/// </summary>
	public int GetSize() => engine.GetDigestSize();

	public int __nd27dc53fd8f90f0db6269986() => engine.GetDigestSize();

	public int GetLength() => engine.GetDigestSize();

	public int GetBlockSize() => engine.GetByteLength();

	public void BlockUpdate(byte[] input, int offset, int length) => engine.BlockUpdate(input, offset, length);

	/// <summary>
	/// Finishes the hash into output at offset and returns the number of bytes written; the
	/// BouncyCastle digest resets itself after DoFinal, so later updates start a new hash.
	/// </summary>
	public int Read(byte[] output, int offset) => engine.DoFinal(output, offset);

	/// <summary>
	/// Creates the Tiger digest on first use and then resets it; the parameterless constructor
	/// relies on this to set engine.
	/// </summary>
	public void Reset() => (engine ??= new Org.BouncyCastle.Crypto.Digests.TigerDigest()).Reset();

	/// <summary>
	/// The copy goes through IMemoable to give this instance its own Tiger state; a digest that is
	/// not IMemoable makes the cast throw InvalidCastException.
	/// </summary>
	private void CopyEngine(Org.BouncyCastle.Crypto.IDigest other) => engine = (Org.BouncyCastle.Crypto.IDigest)((Org.BouncyCastle.Utilities.IMemoable)other).Copy();

	/// <summary>Takes over the other digest's state.</summary>
	public void Reset(CipherState2 other) => CopyEngine(other.engine);
}
