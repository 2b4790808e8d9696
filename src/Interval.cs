using System;

internal readonly partial struct Interval : IComparableQuantity<double>, IEquatable<IComparableQuantity<double>>, IEquatable<Interval>
{
    private readonly double value;
    private readonly double defaultValue;
    public Interval(double value, double defaultValue)
    {
        this = default(Interval);
        this.SetValue(value);
        this.SetDefault(defaultValue);
    }
    public double Width
    {
        get
        {
            // Width is the absolute distance between the value and the default, so it is never
            // negative. For example, 3 and 5 give 2.
            return System.Math.Abs(this.GetDefault() - this.GetValue());
        }
    }
    public static bool operator ==(Interval left, Interval right)
    {
        // The operators treat differences below double.Epsilon (about 4.9E-324) as equal; the
        // smallest float is used here as the tolerance.
        return System.Math.Abs(left.GetValue() - right.GetValue()) < 1.401298464324817E-45 &&
               System.Math.Abs(left.GetDefault() - right.GetDefault()) < 1.401298464324817E-45;
    }
    public static bool operator !=(Interval left, Interval right)
    {
        return !(left == right);
    }
    /// <summary>
    /// A null argument throws here instead of returning false. These Equals overloads use exact
    /// double equality, unlike ==.
    /// </summary>
    public bool Equals(IComparableQuantity<double> other)
    {
        if (other == null) throw new ArgumentNullException();
        if (this.GetValue().Equals(other.GetValue()))
        {
            return this.GetDefault().Equals(other.GetDefault());
        }
        return false;
    }
    public bool Equals(Interval other)
    {
        if (this.GetValue().Equals(other.GetValue()))
        {
            return this.GetDefault().Equals(other.GetDefault());
        }
        return false;
    }
    public override bool Equals(object obj)
    {
        if (obj == null) return false;
        if (obj is Interval)
        {
            return this.Equals((Interval)obj);
        }
        return false;
    }
    public override int GetHashCode()
    {
        double num = this.GetValue();
        // Multiplying by 397 before the XOR keeps swapped value/default pairs from usually hashing
        // the same.
        int num2 = num.GetHashCode() * 397;
        double num3 = this.GetDefault();
        return num2 ^ num3.GetHashCode();
    }
    public override string ToString()
    {
        return string.Concat(new string[6]
        {
                this.GetValue().ToString(),
                TextTables.Get(14647210),
                this.GetDefault().ToString(),
                TextTables.Get(882947787),
                this.Width.ToString(),
                TextTables.Get(569692144)
        });
    }

    public double GetValue()
    {
        return value;
    }

    public double GetDefault()
    {
        return defaultValue;
    }

    // The struct is readonly; its constructor sets both ends through these.
    private void SetValue(double value)
    {
        System.Runtime.CompilerServices.Unsafe.AsRef(in value) = value;
    }

    private void SetDefault(double value)
    {
        System.Runtime.CompilerServices.Unsafe.AsRef(in defaultValue) = value;
    }

    /// <summary>
    /// Both ends are zero.
    /// </summary>
    public bool IsZero()
    {
        return GetValue().Equals(default(double)) && GetDefault().Equals(default(double));
    }

    /// <summary>
    /// The start lies at or below the end (as <see cref="Interval2{T}.IsEmpty"/>).
    /// </summary>
    public bool IsEmpty()
    {
        return GetValue().CompareTo(GetDefault()) <= 0;
    }

    /// <summary>
    /// The value lies between the two ends, both included.
    /// </summary>
    public bool Equals2(double value)
    {
        return GetValue().CompareTo(value) <= 0 && value.CompareTo(GetDefault()) <= 0;
    }

    /// <summary>
    /// This range lies inside the other one.
    /// </summary>
    public bool IsLessThan(IComparableQuantity<double> other)
    {
        return IsEmpty() && other.IsEmpty() && other.Equals2(GetValue()) && other.Equals2(GetDefault());
    }

    /// <summary>
    /// The other range lies inside this one.
    /// </summary>
    public bool IsGreaterThan(IComparableQuantity<double> other)
    {
        return IsEmpty() && other.IsEmpty() && Equals2(other.GetValue()) && Equals2(other.GetDefault());
    }
}
