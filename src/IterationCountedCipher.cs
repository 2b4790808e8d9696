using System;
using System.Collections.Generic;

internal sealed class IterationCountedCipher : KeyBase
{
	private readonly int iterations;

	private readonly int size;

	public IterationCountedCipher(KeyBuffer buffer, int keyLength, int iterationCount, int length)
		: base(buffer, keyLength)
	{
		// The length must be even, because odd values are rejected.
		if (length % 2 == 1)
		{
			throw new System.ArgumentException(StringTable.Get(2071041962));
		}
		// The length must also be at least 30; for example, 30 and 32 are accepted, while 28 and
		// 31 are not.
		if (length < 30)
		{
			throw new System.ArgumentException(StringTable.Get(2071041861));
		}
		iterations = iterationCount;
		size = length;
	}
}
