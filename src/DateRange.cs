/*
 * Represents a span between two DateTime values, with GetValue as the start and GetDefault as the
 * end. Equality, hashing, length and text all go through those two getters. IsEmpty is true for an
 * ordered range (start at or before end). The containment checks require both ranges to be ordered
 * that way before testing both ends with the inclusive Equals2.
 */
using System;

internal readonly partial struct DateRange : IComparableQuantity<DateTime>, IEquatable<IComparableQuantity<DateTime>>, IEquatable<DateRange>
{
	private readonly DateTime start;

	private readonly DateTime end;

	public DateRange(DateTime startTimeStamp, DateTime endTimeStamp)
	{
		// A struct constructor must fully assign this before it may call instance methods such as
		// SetStart, so both fields are zeroed first.
		this = default(DateRange);
		SetStart(startTimeStamp);
		SetEnd(endTimeStamp);
	}

	public static bool operator ==(DateRange left, DateRange right)
	{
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
			// Unlike Equals(object), a null argument here throws instead of returning false.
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
		// Only a boxed DateRange matches. Another IComparableQuantity<DateTime> with the same ends
		// returns false here, although Equals(IComparableQuantity) would return true.
		if (obj is DateRange)
		{
			return Equals((DateRange)obj);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Multiplying by 397 before the XOR means swapped ends, (a, b) and (b, a), usually hash
		// differently.
		return (GetValue().GetHashCode() * 397) ^ GetDefault().GetHashCode();
	}

	public override string ToString()
	{
		// Joins start, end and length (end minus start) with separator text taken from the table.
		return GetValue().ToString() + TextTables.Decode(333580451) + GetDefault().ToString() + TextTables.Decode(1931127384) + GetLength().ToString() + TextTables.Decode(1934307533);
	}

    public DateTime GetValue()
    {
        return start;
    }

    public DateTime GetDefault()
    {
        return end;
    }

    // The struct is readonly; its constructor sets both ends through these.
    private void SetStart(DateTime value)
    {
        // Unsafe.AsRef turns the readonly field reference into a writable one, so the store
        // bypasses readonly.
        System.Runtime.CompilerServices.Unsafe.AsRef(in start) = value;
    }

    private void SetEnd(DateTime value)
    {
        System.Runtime.CompilerServices.Unsafe.AsRef(in end) = value;
    }

    /// <summary>
    /// Both ends are zero.
    /// </summary>
    public bool IsZero()
    {
        return GetValue().Equals(default(DateTime)) && GetDefault().Equals(default(DateTime));
    }

    /// <summary>
    /// The start lies at or below the end (as <see cref="Interval2{T}.IsEmpty"/>).
    /// </summary>
    public bool IsEmpty()
    {
        // A start equal to the end compares as 0, so a zero-length range also counts.
        return GetValue().CompareTo(GetDefault()) <= 0;
    }

    /// <summary>
    /// The value lies between the two ends, both included.
    /// </summary>
    public bool Equals2(DateTime value)
    {
        return GetValue().CompareTo(value) <= 0 && value.CompareTo(GetDefault()) <= 0;
    }

    /// <summary>
    /// This range lies inside the other one.
    /// </summary>
    public bool IsLessThan(IComparableQuantity<DateTime> other)
    {
        // Containment is inclusive: two equal ordered ranges make both IsLessThan and
        // IsGreaterThan true.
        return IsEmpty() && other.IsEmpty() && other.Equals2(GetValue()) && other.Equals2(GetDefault());
    }

    /// <summary>
    /// The other range lies inside this one.
    /// </summary>
    public bool IsGreaterThan(IComparableQuantity<DateTime> other)
    {
        return IsEmpty() && other.IsEmpty() && Equals2(other.GetValue()) && Equals2(other.GetDefault());
    }

    public TimeSpan GetLength()
    {
        // This is negative when the start is after the end, which is exactly when IsEmpty returns
        // false.
        return GetDefault() - GetValue();
    }
}
