/*
 * Pairs a unit with a byte exponent. A ShortCode that fq.akub cannot resolve falls back to
 * KindTime.Defaults. Equality and hashing go through the Unit property, so unit and exponent must
 * both match.
 */
using System;

internal readonly struct UnitPower
    : IEquatable<UnitPower>
{
    private readonly IDisplayable unit;
    public readonly byte Exponent;

    public UnitPower(ShortCode code, byte exponent)
    {
        // When akub returns null for the code, KindTime.Defaults is used instead.
        unit = fqd.akub(code, (IDisplayable)null) ?? KindTime.Defaults;
        Exponent = exponent;
    }

    public UnitPower(IDisplayable unit, byte exponent)
    {
        if (unit == null)
        {
            throw new ArgumentNullException();
        }
        this.unit = unit;
        Exponent = exponent;
    }

    public IDisplayable Unit
    {
        get
        {
            // A default(UnitPower) has a null unit field, so this reports KindTime.Defaults. Such
            // a value therefore equals one built explicitly with Defaults and the same exponent.
            return unit ?? KindTime.Defaults;
        }
    }

    public bool Equals(UnitPower other)
    {
        return Unit.Equals(other.Unit) && Exponent.Equals(other.Exponent);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }
        // Only an exact UnitPower passes; any other type, boxed or not, gives false.
        if (obj.GetType() != typeof(UnitPower))
        {
            return false;
        }
        return Equals((UnitPower)obj);
    }

    public override int GetHashCode()
    {
        // The unit hash is multiplied by 397 before XOR with the exponent, so swapping the two
        // parts changes the result.
        return ((Unit != null ? Unit.GetHashCode() : 0) * 397) ^ Exponent.GetHashCode();
    }
}
