/*
 * Serves as a hashable key made of an index and a required cache key; two keys are equal only when
 * both parts are equal.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class LookupKey : KeyBase, ILookupKey
{
	private readonly int _index;
	private readonly CacheKey2 _key;

	public LookupKey(int index, CacheKey2 key) : base(false)
	{
		_index = index;
		_key = key ?? throw new ArgumentNullException(StringTable.Get(2071007785));
	}

	public override bool Equals(object obj)
	{
		if (ReferenceEquals(this, obj))
		{
			return true;
		}
		if (!(obj is LookupKey other))
		{
			return false;
		}
		return _index == other._index && _key.Equals(other._key);
	}

	public override int GetHashCode()
	{
		int hash = _index;
		// Mixes the parts by multiplying by 31: index 2 with a key hashing to 5 gives 31 * 2 + 5 =
		// 67.
		hash = 31 * hash + _key.GetHashCode();
		return hash;
	}
}
