using System;

internal readonly partial struct IntRange : IComparableQuantity<int>, IEquatable<IComparableQuantity<int>>, IEquatable<IntRange> {
    private readonly int start;
    private readonly int end;
    /// <summary>
    /// Width is the absolute distance, so reversed ranges have the same width.
    /// </summary>
    public long Width {
        get {
            // Computed in long, though the int subtraction can overflow before conversion.
            return Math.Abs(this.GetDefault() - this.GetValue());
        }
    }
    /// <summary>
    /// Ranges are equal only when both ends match; reversed ranges are not equal.
    /// </summary>
    public static bool operator ==(IntRange left, IntRange right) {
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
        // Unlike Equals(object), a null argument here throws instead of returning false.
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

        // Only IntRange instances are compared; other quantity types return false here.
        if (obj is IntRange other) {
            return this.Equals(other);
        }

        return false;
    }

    public override int GetHashCode() {
        // Multiplying one end by 397 makes the hash depend on order, so (1,2) and (2,1) usually
        // differ.
        return this.GetValue() * 397 ^ this.GetDefault();
    }
    public override string ToString() {
        return this.GetValue().ToString() + TextTables.GetText(1524279339) + this.GetDefault().ToString() + TextTables.GetText(254824261) + this.Width.ToString() + TextTables.GetText(1352551758);
    }
}
