/*
 * Keeps its own copy of a key array, rejecting null, beside cipher fields that start unset.
 */
using System;

internal sealed partial class BinaryBlob : ICipher
{
	private readonly byte[] keyBytes;

	private bool initialized;

	private CipherEngine engine;

	private CipherMode mode;

	private readonly BlockState state = new BlockState();

	public BinaryBlob(byte[] key)
	{
		if (key == null)
		{
			throw new ArgumentNullException(StringTable.Get(2071061637));
		}
		// Cloned so the caller's later edits to its array don't show through.
		keyBytes = (byte[])key.Clone();
	}
}
