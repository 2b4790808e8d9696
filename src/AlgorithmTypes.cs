using Org.BouncyCastle.Math;

/// <summary>
/// Tells the kind of a curve's field: a prime field has dimension one; a characteristic-two
/// field has characteristic two and a larger dimension.
/// </summary>
internal static class AlgorithmTypes
{
    internal static bool IsPrimary(ValueBase field)
    {
        return field.GetDimension() == 1;
    }

    internal static bool IsSecondary(ValueBase field)
    {
        return field.GetDimension() > 1 && BigInteger.Two.Equals(field.GetCharacteristic());
    }
}
