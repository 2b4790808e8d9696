using System;

internal readonly partial struct DateRange : IComparableQuantity<DateTime>, IEquatable<IComparableQuantity<DateTime>>, IEquatable<DateRange>
{
	private readonly DateTime start;

	private readonly DateTime end;

	public DateRange(DateTime startTimeStamp, DateTime endTimeStamp)
	{
		// A struct constructor must assign all of this before calling the setters.
		this = default(DateRange);
		SetStart(startTimeStamp);
		SetEnd(endTimeStamp);
	}

	public static bool operator ==(DateRange left, DateRange right)
	{
		// Equality compares the value and the default together. Hash and Equals must agree with
		// this operator.
		return left.GetValue() == right.GetValue() && left.GetDefault() == right.GetDefault();
	}

	public static bool operator !=(DateRange left, DateRange right)
	{
		return !(left == right);
	}

	public bool Equals(IComparableQuantity<DateTime>? other)
	{
		if (other == null)
		{
			// A null argument throws here rather than returning false, unlike Equals(object).
			throw new ArgumentNullException();
		}
		if (GetValue().Equals(other.GetValue()))
		{
			return GetDefault().Equals(other.GetDefault());
		}
		return false;
	}

	public bool Equals(DateRange other)
	{
		if (GetValue().Equals(other.GetValue()))
		{
			return GetDefault().Equals(other.GetDefault());
		}
		return false;
	}

	public override bool Equals(object? obj)
	{
		if (obj == null)
		{
			return false;
		}
		if (obj is DateRange)
		{
			return Equals((DateRange)obj);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Multiplying by 397 before the XOR keeps swapped pairs from giving the same hash.
		return (GetValue().GetHashCode() * 397) ^ GetDefault().GetHashCode();
	}

	public override string ToString()
	{
		return GetValue().ToString() + TextTables.Decode(333580451) + GetDefault().ToString() + TextTables.Decode(1931127384) + GetLength().ToString() + TextTables.Decode(1934307533);
	}
}
