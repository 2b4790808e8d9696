using System;

internal readonly partial struct KeyPair3 : IComparableQuantity<uint>, IEquatable<IComparableQuantity<uint>>, IEquatable<KeyPair3>
{
	private readonly uint low;

	private readonly uint high;

	public static bool operator ==(KeyPair3 a, KeyPair3 b)
	{
		if (a.GetValue() == b.GetValue())
		{
			return a.GetDefault() == b.GetDefault();
		}
		return false;
	}

	public static bool operator !=(KeyPair3 a, KeyPair3 b)
	{
		return !(a == b);
	}

	public bool Equals(IComparableQuantity<uint> other)
	{
		// Unlike Equals(object), a null argument throws here instead of returning false.
		if (other == null)
		{
			throw new ArgumentNullException();
		}
		if (GetValue().Equals(other.GetValue()))
		{
			return GetDefault().Equals(other.GetDefault());
		}
		return false;
	}

	public bool Equals(KeyPair3 other)
	{
		if (GetValue().Equals(other.GetValue()))
		{
			return GetDefault().Equals(other.GetDefault());
		}
		return false;
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}
		if (obj is KeyPair3 other)
		{
			return Equals(other);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// For value 1 and default 2 this gives 1*397 ^ 2 = 399. The uint product wraps on overflow
		// before the cast.
		return (int)(GetValue() * 397 ^ GetDefault());
	}

	public override string ToString()
	{
		uint value = GetValue();
		uint defaultValue = GetDefault();
		long total = bmpl();
		return string.Concat(new string[6]
		{
			value.ToString(),
			TextTables.wfg(1736457792),
			defaultValue.ToString(),
			TextTables.wfg(1283208648),
			total.ToString(),
			TextTables.wfg(1760046310)
		});
	}

	public KeyPair3(uint lo, uint hi)
	{
		// Zeroes both fields before ajzb and ajzc are called on this.
		this = default(KeyPair3);
		ajzb(lo);
		ajzc(hi);
	}

	public uint GetValue()
	{
		return low;
	}

	public uint GetDefault()
	{
		return high;
	}

	// The struct is readonly; its constructor sets both ends through these.
	private void ajzb(uint value)
	{
		System.Runtime.CompilerServices.Unsafe.AsRef(in low) = value;
	}

	private void ajzc(uint value)
	{
		System.Runtime.CompilerServices.Unsafe.AsRef(in high) = value;
	}

	public bool IsZero()
	{
		return GetValue() == 0 && GetDefault() == 0;
	}

	/// <summary>
	/// The low end lies at or below the high end.
	/// </summary>
	public bool IsEmpty()
	{
		return GetValue() <= GetDefault();
	}

	/// <summary>
	/// The value lies between the two ends, both included.
	/// </summary>
	public bool Equals2(uint value)
	{
		return GetValue() <= value && value <= GetDefault();
	}

	/// <summary>
	/// This range lies inside the other one.
	/// </summary>
	public bool IsLessThan(IComparableQuantity<uint> other)
	{
		return IsEmpty() && other.IsEmpty() && other.Equals2(GetValue()) && other.Equals2(GetDefault());
	}

	/// <summary>
	/// The other range lies inside this one.
	/// </summary>
	public bool IsGreaterThan(IComparableQuantity<uint> other)
	{
		return IsEmpty() && other.IsEmpty() && Equals2(other.GetValue()) && Equals2(other.GetDefault());
	}

	/// <summary>
	/// The distance between the two ends, never negative.
	/// </summary>
	private long bmpl()
	{
		return Math.Abs((long)GetDefault() - (long)GetValue());
	}
}
