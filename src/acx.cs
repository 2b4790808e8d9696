/// <summary>
/// Words of a 192-bit prime field element.
/// </summary>
internal static class acx
{
    internal static uint[] meh(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords32(x, 6);
    }
}
