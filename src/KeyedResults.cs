/*
 * A ulong-keyed dictionary that clones itself by adding each entry to a new, empty instance.
 */
using System;
using System.Collections.Generic;

public sealed class KeyedResults : Dictionary<ulong, bbz>, ICloneable
{
	public object Clone()
	{
		KeyedResults copy = new KeyedResults();
		foreach (KeyValuePair<ulong, bbz> entry in this)
		{
			copy[entry.Key] = entry.Value;
		}
		return copy;
	}
}
