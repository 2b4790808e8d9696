/*
 * Computes a BLAKE2s digest by passing every call to a BouncyCastle Blake2sDigest held in engine.
 * Bytes go in through BlockUpdate. Read writes the digest at offset and returns its length, and
 * the package's DoFinal also resets the digest for reuse. Only digestLength, key, salt and
 * personalization are passed to the digest when ajxd builds it; the tree fields are stored and
 * copied but never handed on.
 */
using System;

internal sealed partial class BlockHashEngine : IByteStream
{
	private static readonly uint[] wordTable;

	private static readonly byte[] byteTable;

	private byte[] salt;

	private byte[] personalization;

	private byte[] key;

	private int leafLength;

	private long nodeOffset;

	private int nodeDepth;

	private int innerHashLength;

	private int bufferPosition;

	private uint counterLow;

	private uint counterHigh;

	private uint finalizationFlag;

	private readonly uint[] state = new uint[8];

	private readonly byte[] block = new byte[64];

	private int digestLength = 32;

	private int fanout = 1;

	private int depth = 1;

	/// <summary>
	/// Copies every field and then clones the digest's running state, so the copy and the source go
	/// on hashing further input independently.
	/// </summary>
	public BlockHashEngine(BlockHashEngine other)
	{
		Array.Copy(other.state, 0, state, 0, 8);
		Array.Copy(other.block, 0, block, 0, 64);
		bufferPosition = other.bufferPosition;
		key = ArrayHelper.bkyb(other.key);
		digestLength = other.digestLength;
		counterLow = other.counterLow;
		counterHigh = other.counterHigh;
		finalizationFlag = other.finalizationFlag;
		salt = ArrayHelper.bkyb(other.salt);
		personalization = ArrayHelper.bkyb(other.personalization);
		fanout = other.fanout;
		depth = other.depth;
		leafLength = other.leafLength;
		nodeOffset = other.nodeOffset;
		nodeDepth = other.nodeDepth;
		innerHashLength = other.innerHashLength;
		CopyEngine(other.engine);
	}

	public BlockHashEngine(int digestBits)
	{
		// The size is given in bits and must be 8 to 256 in steps of 8; 256 becomes a 32-byte
		// digest, while 12 or 264 throws.
		if (digestBits < 8 || digestBits > 256 || digestBits % 8 != 0)
		{
			throw new ArgumentException(StringTable.vqk(2071096279));
		}
		digestLength = digestBits / 8;
		ajxd();
	}

	/// <summary>
	/// Unlike the public constructor, digestLength here is taken in bytes and is not range-checked.
	/// </summary>
	internal BlockHashEngine(int digestLength, int leafLength, long nodeOffset)
	{
		this.digestLength = digestLength;
		this.nodeOffset = nodeOffset;
		fanout = 0;
		depth = 0;
		this.leafLength = leafLength;
		innerHashLength = leafLength;
		nodeDepth = 0;
		ajxd();
	}

	/// <summary>The package's digest of this algorithm, which does the hashing.</summary>
	private Org.BouncyCastle.Crypto.IDigest engine;

	public int GetSize() => engine.GetDigestSize();

	public int __nd27dc53fd8f90f0db6269986() => engine.GetDigestSize();

	public int GetLength() => engine.GetDigestSize();

	public int GetBlockSize() => engine.GetByteLength();

	public void BlockUpdate(byte[] input, int offset, int length) => engine.BlockUpdate(input, offset, length);

	public int Read(byte[] output, int offset) => engine.DoFinal(output, offset);

	public void Reset() => engine.Reset();

	/// <summary>
	/// The cast throws InvalidCastException for a digest that does not implement IMemoable.
	/// </summary>
	private void CopyEngine(Org.BouncyCastle.Crypto.IDigest other) => engine = (Org.BouncyCastle.Crypto.IDigest)((Org.BouncyCastle.Utilities.IMemoable)other).Copy();

	/// <summary>Starts the hash over with this instance's size, key, salt and personalization.</summary>
	private void ajxd() => engine = new Org.BouncyCastle.Crypto.Digests.Blake2sDigest(key, digestLength, salt, personalization);
}
