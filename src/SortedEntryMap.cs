/*
 * String-keyed sorted map of SortedFloatTable values. Clone copies the entries into a new map in
 * key order but shares the value objects, so the copy is shallow.
 */
using System;
using System.Collections.Generic;

public sealed class SortedEntryMap : SortedDictionary<string, SortedFloatTable>, ICloneable
{
	public object Clone()
	{
		SortedDictionary<string, SortedFloatTable>.Enumerator enumerator = GetEnumerator();
		SortedEntryMap copy = new SortedEntryMap();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, SortedFloatTable> current = enumerator.Current;
			string key = current.Key;
			current = enumerator.Current;
			copy[key] = current.Value;
		}
		return copy;
	}
}
