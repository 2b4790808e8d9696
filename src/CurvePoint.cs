/*
 * An abstract element with arithmetic operations. Equality, hashing and text all come from
 * ToBigInteger, so two elements match exactly when their integers do.
 */
using Org.BouncyCastle.Math;

internal abstract partial class CurvePoint
{
    public abstract BigInteger ToBigInteger();

    public abstract CurvePoint Add(CurvePoint b);

    public abstract CurvePoint Negate();

    public abstract CurvePoint Subtract(CurvePoint b);

    public abstract CurvePoint Multiply(CurvePoint b);

    public abstract CurvePoint Divide(CurvePoint b);

    public abstract CurvePoint Square();

    public abstract CurvePoint Invert();

    public abstract CurvePoint Sqrt();

    public abstract CurvePoint Twice();

    public override bool Equals(object obj)
    {
        // A non-CurvePoint obj becomes null through as, so the comparison returns false.
        return __n6debc3679dc90c819962b145(obj as CurvePoint);
    }

    public override int GetHashCode()
    {
        // Hashing the same integer that equality compares keeps equal elements at equal hash
        // codes.
        return ToBigInteger().GetHashCode();
    }

    public override string ToString()
    {
        return ToBigInteger().bojg(16);
    }

    /// <summary>
    /// Two elements are equal when they stand for the same integer.
    /// </summary>
    internal bool __n6debc3679dc90c819962b145(CurvePoint other)
    {
        // A reference match returns at once, without converting either element with ToBigInteger.
        if (ReferenceEquals(this, other))
        {
            return true;
        }
        return other != null && ToBigInteger().Equals(other.ToBigInteger());
    }
}
