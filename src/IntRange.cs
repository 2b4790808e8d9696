/*
 * An immutable pair of ints, start and end, exposed through GetValue and GetDefault. Equality
 * depends on order, while Width ignores it. The containment tests accept only ranges whose start
 * does not exceed their end.
 */
using System;

internal readonly partial struct IntRange : IComparableQuantity<int>, IEquatable<IComparableQuantity<int>>, IEquatable<IntRange> {
    private readonly int start;
    private readonly int end;
    /// <summary>
    /// Width is the absolute difference of the two ends, so (3, 10) and (10, 3) both give 7.
    /// </summary>
    public long Width {
        get {
            return Math.Abs(this.GetDefault() - this.GetValue());
        }
    }
    public static bool operator ==(IntRange left, IntRange right) {
        // The ends are compared position by position, so (1, 5) != (5, 1) even though their widths
        // match.
        return left.GetValue() == right.GetValue() && left.GetDefault() == right.GetDefault();
    }

    public static bool operator !=(IntRange left, IntRange right) {
        return !(left == right);
    }

    public IntRange(int x, int y) {
        this.SetStart(x);
        this.SetEnd(y);
    }

    public bool Equals(IComparableQuantity<int> other) {
        // This overload throws on null, while Equals(object) returns false for null.
        if (other == null) {
            throw new ArgumentNullException(nameof(other));
        }

        if (this.GetValue().Equals(other.GetValue())) {
            return this.GetDefault().Equals(other.GetDefault());
        }

        return false;
    }

    public bool Equals(IntRange other) {
        if (this.GetValue().Equals(other.GetValue())) {
            return this.GetDefault().Equals(other.GetDefault());
        }

        return false;
    }

    public override bool Equals(object obj) {
        if (obj == null) {
            return false;
        }

        // Only IntRange values can be equal here, so another IComparableQuantity<int> with the
        // same ends gives false, although Equals(IComparableQuantity<int>) would give true.
        if (obj is IntRange other) {
            return this.Equals(other);
        }

        return false;
    }

    public override int GetHashCode() {
        // For (1, 2): 1 * 397 = 397, and 397 ^ 2 = 399.
        return this.GetValue() * 397 ^ this.GetDefault();
    }
    public override string ToString() {
        return this.GetValue().ToString() + TextTables.GetText(1524279339) + this.GetDefault().ToString() + TextTables.GetText(254824261) + this.Width.ToString() + TextTables.GetText(1352551758);
    }

    public int GetValue()
    {
        return start;
    }

    public int GetDefault()
    {
        return end;
    }

    // The struct is readonly; its constructor sets both ends through these.
    private void SetStart(int value)
    {
        System.Runtime.CompilerServices.Unsafe.AsRef(in start) = value;
    }

    private void SetEnd(int value)
    {
        System.Runtime.CompilerServices.Unsafe.AsRef(in end) = value;
    }

    /// <summary>
    /// Both ends are zero.
    /// </summary>
    public bool IsZero()
    {
        return GetValue().Equals(default(int)) && GetDefault().Equals(default(int));
    }

    /// <summary>
    /// The start lies at or below the end (as <see cref="Interval2{T}.IsEmpty"/>).
    /// </summary>
    public bool IsEmpty()
    {
        // True for (2, 2) and (2, 5), false for (5, 2).
        return GetValue().CompareTo(GetDefault()) <= 0;
    }

    /// <summary>
    /// The value lies between the two ends, both included.
    /// </summary>
    public bool Equals2(int value)
    {
        // For (2, 5), both 2 and 5 pass and 6 fails; for (5, 2), no value passes.
        return GetValue().CompareTo(value) <= 0 && value.CompareTo(GetDefault()) <= 0;
    }

    /// <summary>
    /// This range lies inside the other one.
    /// </summary>
    public bool IsLessThan(IComparableQuantity<int> other)
    {
        // Both ranges must pass IsEmpty, so (3, 4) tested against (1, 5) gives true, and any
        // reversed range gives false.
        return IsEmpty() && other.IsEmpty() && other.Equals2(GetValue()) && other.Equals2(GetDefault());
    }

    /// <summary>
    /// The other range lies inside this one.
    /// </summary>
    public bool IsGreaterThan(IComparableQuantity<int> other)
    {
        return IsEmpty() && other.IsEmpty() && Equals2(other.GetValue()) && Equals2(other.GetDefault());
    }
}
