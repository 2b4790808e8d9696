/*
 * Wraps a string as a value key whose hash ignores case under ordinal rules, while equality is
 * delegated to InvariantStringOrder.usn. ToString returns the wrapped string unchanged.
 */
using System;

internal readonly struct CaseInsensitiveName : IEquatable<CaseInsensitiveName>, INameKey
{
	private readonly string value;

	private CaseInsensitiveName(string pdbFilePath, bool ensureAbsolute)
	{
		value = pdbFilePath;
		int isAbsolutePath;
		// The flag passed to ArgumentGuard.zka is 1 only when ensureAbsolute is set and the blal
		// check on the path succeeds; otherwise it is 0.
		if (!ensureAbsolute || !InvariantStringOrder.blal(pdbFilePath, StringTable.vqk(2071175793)))
		{
			isAbsolutePath = 0;
		}
		else
		{
			isAbsolutePath = 1;
		}
		ArgumentGuard.zka(pdbFilePath, isAbsolutePath, StringTable.vqk(2071013228));
	}

	public bool Equals(CaseInsensitiveName other)
	{
		return InvariantStringOrder.usn(value, other.value);
	}

	public override bool Equals(object obj)
	{
		if (obj is CaseInsensitiveName other)
		{
			return Equals(other);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// A default instance holds null, which hashes to 0.
		return value == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(value);
	}

	public override string ToString()
	{
		return value;
	}
}
