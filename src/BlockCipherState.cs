/*
 * Holds the working state of an authenticated mode built on a TableCipherBase. The constructor
 * reads the cipher's block size once and sizes eight working buffers to it. Associated data and
 * payload are collected in two separate memory streams. The macSize argument is then checked and
 * stored as chunkSize, so construction fails before the object exists unless it is 4, 6 or 8.
 */
using System.IO;

internal sealed partial class BlockCipherState : IAeadCipher, ICipher
{
	private static readonly int MinLength = 4;

	private static readonly int StepLength = 8;

	private static readonly int MaxBitLength = 512;

	private static readonly int MaxByteLength = 64;

	private TableCipherBase cipher;

	private int blockSize;

	private bool forEncryption;

	private byte[] nonceBlock;

	private byte[] counterBlock;

	private byte[] macBlock;

	private byte[] workBlock;

	private byte[] tagBlock;

	private byte[] keyBlock;

	private byte[] sumBlock;

	private byte[] tempBlock;

	private byte[] outputBlock;

	private readonly MemoryStream associatedData;

	private readonly MemoryStream payloadData;

	private int chunkSize;

	public BlockCipherState(TableCipherBase cipher, int macSize)
	{
		associatedData = new MemoryStream();
		payloadData = new MemoryStream();
		// This 4 is only a starting value: Initialize below always overwrites it or throws.
		chunkSize = 4;
		// Read once, and each of the eight buffers allocated next gets exactly this many bytes,
		// for example 16 for a 16-byte block cipher.
		int size = cipher.GetBlockSize();
		this.cipher = cipher;
		blockSize = size;
		workBlock = new byte[size];
		nonceBlock = new byte[size];
		counterBlock = new byte[size];
		macBlock = new byte[size];
		keyBlock = new byte[size];
		sumBlock = new byte[size];
		tempBlock = new byte[size];
		outputBlock = new byte[size];
		// Runs last, so a refused macSize throws only after all buffers exist, and the object is
		// never returned.
		Initialize(macSize);
	}

	/// <summary>
	/// Sets how many bytes the length field takes: 4, 6 or 8; anything else is refused.
	/// </summary>
	private void Initialize(int size)
	{
		if (size != 4 && size != 6 && size != 8)
		{
			throw new System.ArgumentException("length field size must be 4, 6 or 8 bytes", nameof(size));
		}
		chunkSize = size;
	}
}
