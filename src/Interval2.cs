/*
 * A closed interval over any comparable type, with a start and an end. It tests whether a value
 * lies between the ends and whether one interval contains another. An interval counts as ordered
 * only when its start does not exceed its end.
 */
using System;

internal partial struct Interval2<T> : IComparableQuantity<T> where T : IComparable<T>
{
    private T _start;
    private T _end;

    public Interval2(T start, T end)
    {
        // A struct constructor must assign every field before calling instance methods, so the
        // whole value is cleared first.
        this = default(Interval2<T>);
        SetStart(start);
        SetEnd(end);
    }

    public T GetValue()
    {
        return _start;
    }

    public void SetStart(T value)
    {
        _start = value;
    }

    public T GetDefault()
    {
        return _end;
    }

    public void SetEnd(T value)
    {
        _end = value;
    }

    public override string ToString()
    {
        string format = TextTables.GetString(1719037377);
        return string.Format(format, GetValue(), GetDefault());
    }

    public bool IsZero()
    {
        T value = GetValue();
        // True only when both ends equal the type's default, such as 0 for int.
        if (value.Equals(default(T)))
        {
            value = GetDefault();
            return value.Equals(default(T));
        }
        return false;
    }

    public bool IsEmpty()
    {
        return GetValue().CompareTo(GetDefault()) <= 0;
    }

    public bool IsInside(Interval2<T> other)
    {
        // True when this interval lies within other: both are ordered and other holds both of this
        // interval's ends. Example: [2,5] inside [1,6] is true, while [0,5] inside [1,6] is false.
        return IsEmpty()
            && other.IsEmpty()
            && other.Equals2(GetValue())
            && other.Equals2(GetDefault());
    }

    public bool IsLessThan(IComparableQuantity<T> other)
    {
        return IsEmpty()
            && other.IsEmpty()
            && other.Equals2(GetValue())
            && other.Equals2(GetDefault());
    }

    public bool Encloses(Interval2<T> other)
    {
        return IsEmpty()
            && other.IsEmpty()
            && Equals2(other.GetValue())
            && Equals2(other.GetDefault());
    }

    public bool IsGreaterThan(IComparableQuantity<T> other)
    {
        return IsEmpty()
            && other.IsEmpty()
            && Equals2(other.GetValue())
            && Equals2(other.GetDefault());
    }

    /// <summary>
    /// The value lies between the two ends, both included.
    /// </summary>
    public bool Equals2(T value)
    {
        return GetValue().CompareTo(value) <= 0 && value.CompareTo(GetDefault()) <= 0;
    }
}
