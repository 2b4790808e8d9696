using System;

internal abstract class TypeKey
{
    internal readonly Type Target;

    /// <summary>
    /// A key for the type that declares the deriving class.
    /// </summary>
    protected TypeKey()
    {
        Target = GetType().DeclaringType;
    }

    internal TypeKey(Type target)
    {
        Target = target;
    }

    /// <summary>
    /// Equality is reference identity. Two keys with the same Target stay distinct in dictionaries
    /// and sets.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        return ReferenceEquals(this, obj);
    }

    public sealed override int GetHashCode()
    {
        // Uses the object-identity hash so it agrees with the reference-based Equals.
        return base.GetHashCode();
    }
}
