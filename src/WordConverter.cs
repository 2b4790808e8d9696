/// <summary>
/// Words of a 256-bit prime field element.
/// </summary>
internal static class WordConverter
{
    internal static uint[] FromBigInteger(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords32(x, 8);
    }
}
