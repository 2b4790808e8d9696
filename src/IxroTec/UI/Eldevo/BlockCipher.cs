/*
 * Computes a Whirlpool digest by handing every IByteStream call to a BouncyCastle WhirlpoolDigest
 * held in engine. Callers feed bytes with BlockUpdate, finish with Read, which writes the digest,
 * and call Reset to start again. The static constructor copies the library's non-public Whirlpool
 * tables by reflection, and the instance constructor derives round constants from those tables.
 * The hashing itself runs through engine. The copy constructor clones another instance's engine,
 * so the two can go on independently.
 */
namespace IxroTec.UI.Eldevo;

internal sealed partial class BlockCipher : IByteStream, ICipher2
{
	private static readonly int[] bitCountMasks;

	private static readonly ulong[] table0;

	private static readonly ulong[] table1;

	private static readonly ulong[] table2;

	private static readonly ulong[] table3;

	private static readonly ulong[] table4;

	private static readonly ulong[] table5;

	private static readonly ulong[] table6;

	private static readonly ulong[] table7;

	private static readonly short[] bitCountEnd;

	private int bufferPosition;

	private readonly ulong[] roundConstants = new ulong[11];

	private byte[] buffer = new byte[64];

	private short[] bitCount = new short[32];

	private ulong[] hash = new ulong[8];

	private ulong[] key = new ulong[8];

	private ulong[] temp = new ulong[8];

	private ulong[] block = new ulong[8];

	private ulong[] state = new ulong[8];

	/// <summary>
	/// The tables are the package's Whirlpool tables (S-box, the eight column tables and the
	/// length-counter increment), which this digest shares.
	/// </summary>
	static BlockCipher()
	{
		System.Type digest = typeof(Org.BouncyCastle.Crypto.Digests.WhirlpoolDigest);
		// Reads a static non-public field of WhirlpoolDigest by its name. If the library has no
		// field with that name, GetField returns null and GetValue throws, so type initialization
		// fails.
		object Table(string name) => digest.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		bitCountMasks = (int[])Table("SBOX");
		table0 = (ulong[])Table("C0");
		table1 = (ulong[])Table("C1");
		table2 = (ulong[])Table("C2");
		table3 = (ulong[])Table("C3");
		table4 = (ulong[])Table("C4");
		table5 = (ulong[])Table("C5");
		table6 = (ulong[])Table("C6");
		table7 = (ulong[])Table("C7");
		bitCountEnd = (short[])Table("EIGHT");
	}

	public BlockCipher()
    {
        roundConstants[0] = 0uL;
        // Entry 0 stays 0, and entries 1 to 10 are filled here.
        for (int i = 1; i <= 10; i++)
        {
            int num = 8 * (i - 1);
            // Byte k of constant i comes from row 8(i-1)+k of table k, masked to byte k's
            // position. For example, i=2 gives num=8 and takes the top byte of table0[8], the next
            // byte of table1[9], and so on down to the low byte of table7[15].
            roundConstants[i] = ((table0[num] & 0xFF00000000000000uL) ^ (table1[num + 1] & 0xFF000000000000uL) ^ (table2[num + 2] & 0xFF0000000000uL) ^ (table3[num + 3] & 0xFF00000000uL) ^ (table4[num + 4] & 0xFF000000uL) ^ (table5[num + 5] & 0xFF0000uL) ^ (table6[num + 6] & 0xFF00uL) ^ (table7[num + 7] & 0xFFuL));
        }
    }

	public BlockCipher(BlockCipher source)
    {
        // The field initializers run before this line and build a fresh engine. CopyFrom then
        // replaces it with a copy of the source's engine state.
        CopyFrom(source);
    }

	/// <summary>The package's Whirlpool digest (same tables, ten rounds, 64-byte block, 256-bit
	/// length counter), which does the hashing.</summary>
	private Org.BouncyCastle.Crypto.IDigest engine = new Org.BouncyCastle.Crypto.Digests.WhirlpoolDigest();

	/// <summary>
	/// GetSize, the next method and GetLength all return the same digest length in bytes, which is
	/// 64 for Whirlpool.
	/// </summary>
	public int GetSize() => engine.GetDigestSize();

	public int __nd27dc53fd8f90f0db6269986() => engine.GetDigestSize();

	public int GetLength() => engine.GetDigestSize();

	/// <summary>
	/// This is the digest's internal block length, not its output length.
	/// </summary>
	public int GetBlockSize() => engine.GetByteLength();

	public void BlockUpdate(byte[] input, int offset, int length) => engine.BlockUpdate(input, offset, length);

	/// <summary>
	/// The output must have room for GetSize() bytes from offset on. The return value is the number
	/// of bytes written.
	/// </summary>
	public int Read(byte[] output, int offset) => engine.DoFinal(output, offset);

	public void Reset() => engine.Reset();

	/// <summary>Takes over the other digest's state.</summary>
	private void CopyFrom(BlockCipher source) => engine = new Org.BouncyCastle.Crypto.Digests.WhirlpoolDigest((Org.BouncyCastle.Crypto.Digests.WhirlpoolDigest)source.engine);
}
