using System;
using System.Collections.Generic;

internal sealed class SizedKeyCipher : KeyMaterial2
{
	private int keySize;

	public SizedKeyCipher(byte[] key, byte[] salt, int length, int size)
		: base(key, salt, length)
	{
		keySize = size;
	}
}
