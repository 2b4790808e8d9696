/*
 * Holds a string's bytes as Transcoder.GetBytes returns them, or a given byte array, cloned or
 * kept by reference so later changes to the caller's array show through; null input throws.
 */
using System;

internal sealed class BinaryString : Binary
{
	internal sealed class Singleton : ValueProvider
	{
		internal static readonly ValueProvider Instance = new BinaryString.Singleton();
	}

	private readonly byte[] contents;

	public BinaryString(string text)
	{
		if (text == null)
		{
			throw new ArgumentNullException("str");
		}
		contents = Transcoder.GetBytes(text);
	}

	internal BinaryString(byte[] contents, bool clone)
	{
		if (contents == null)
		{
			throw new ArgumentNullException("contents");
		}
		this.contents = (clone ? ArrayHelper.Clone(contents) : contents);
	}
}
