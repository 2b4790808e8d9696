/// <summary>
/// Words of a 224-bit prime field element.
/// </summary>
internal static class HashConstants
{
    internal static uint[] vzz(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords32(x, 7);
    }
}
