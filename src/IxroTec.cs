/*
 * Maps index i to items[i + offset], so callers index the array as though it began at offset.
 */
using System;
using System.IO;
using System.Text;

internal sealed class OffsetArray : IIndexedStore
{
	private int[] items;

	private readonly int offset;

	public OffsetArray(int[] items, int offset)
	{
		this.offset = offset;
		this.items = items;
	}

	public int this[int i]
	{
		get
		{
			// With offset 3, index 0 reads items[3].
			return items[i + offset];
		}
		set
		{
			items[i + offset] = value;
		}
	}
}
