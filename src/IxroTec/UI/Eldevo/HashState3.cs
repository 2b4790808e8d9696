/*
 * Computes an Ascon-Hash digest by forwarding each IByteStream call to BouncyCastle's AsconDigest.
 * BlockUpdate feeds bytes, Read finishes and writes the 32-byte result, and Reset starts a new
 * hash. The state words are set at construction, but the hashing runs through engine.
 */
namespace IxroTec.UI.Eldevo;

internal sealed class HashState3 : IByteStream
{
	private int bufferOffset;

	private readonly byte[] buffer = new byte[8];

	private ulong state0 = 17191252062196199485uL;

	private ulong state1 = 10066134719181819906uL;

	private ulong state2 = 13009371945472744034uL;

	private ulong state3 = 4834782570098516968uL;

	private ulong state4 = 3787428097924915520uL;

	public HashState3()
    {
    }

	/// <summary>The package's Ascon-Hash digest (same starting words), which does the hashing.</summary>
#pragma warning disable CS0618
	private readonly Org.BouncyCastle.Crypto.IDigest engine = new Org.BouncyCastle.Crypto.Digests.AsconDigest(Org.BouncyCastle.Crypto.Digests.AsconDigest.AsconParameters.AsconHash);
#pragma warning restore CS0618

	public int GetSize() => engine.GetDigestSize();

	public int __nd27dc53fd8f90f0db6269986() => engine.GetDigestSize();

	public int GetLength() => engine.GetDigestSize();

	/// <summary>
	/// This is the digest's rate in bytes, not its output size.
	/// </summary>
	public int GetBlockSize() => engine.GetByteLength();

	public void BlockUpdate(byte[] input, int offset, int length) => engine.BlockUpdate(input, offset, length);

	/// <summary>
	/// The output needs GetSize() bytes free from offset. The return value is the number of bytes
	/// written.
	/// </summary>
	public int Read(byte[] output, int offset) => engine.DoFinal(output, offset);

	public void Reset() => engine.Reset();
}
