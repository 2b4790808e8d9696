/// <summary>
/// Words of a 256-bit prime field element.
/// </summary>
internal static class fad
{
    internal static uint[] aixe(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords32(x, 8);
    }
}
