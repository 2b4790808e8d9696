/// <summary>
/// Words of a field element held in 17 words.
/// </summary>
internal static class kg
{
    internal static uint[] jkl(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords32(x, 17);
    }
}
