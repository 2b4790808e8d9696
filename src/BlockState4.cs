/*
 * Holds a digest built for the given bit length and stores the block size in bytes, bitLength / 8,
 * so 256 bits gives 32.
 */
using System.IO.Compression;

internal sealed class BlockState4 : BlockTransformBase
{
	public override int GetBlockSize() => byteLength;
	private WideDigest digest;
	private int byteLength;
	private ulong processedCount;
	private byte[] firstBuffer;
	private byte[] secondBuffer;
	public BlockState4(int bitLength) : base()
	{
		digest = new WideDigest(bitLength);
		byteLength = bitLength / 8;
	}
}
