/// <summary>
/// Words of a 160-bit prime field element.
/// </summary>
internal static class ezm
{
    internal static uint[] aiuu(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords32(x, 5);
    }
}
