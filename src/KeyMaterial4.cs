/*
 * Holds key bytes, a movable flag and optional extra and context bytes, each array taken through
 * ArrayHelper.bkyb.
 */
#nullable enable
using System;

internal sealed class KeyMaterial4 : Observer
{
	private KeyMaterial4(byte[] array, bool movable, byte[] array2, byte[] array3)
	{
		if (array == null)
		{
			throw new ArgumentNullException("dhKeyPair");
		}
		keyData = ArrayHelper.bkyb(array);
		isMovable = movable;
		// A null and an empty array2 both become null, so extraData is null exactly when no extra
		// bytes were given.
		if (array2 == null || array2.Length == 0)
		{
			extraData = null;
		}
		else
		{
			extraData = ArrayHelper.bkyb(array2);
		}
		if (array3 == null)
		{
			// A null array3 becomes an empty array instead, so contextData is not left null.
			contextData = new byte[0];
			return;
		}
		contextData = ArrayHelper.bkyb(array3);
	}

	private readonly byte[] keyData;

	private readonly bool isMovable;

	private readonly byte[]? extraData;

	private readonly byte[] contextData;
}
