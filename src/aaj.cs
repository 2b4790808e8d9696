/// <summary>
/// Words of a 128-bit prime field element.
/// </summary>
internal static class aaj
{
    internal static uint[] lzo(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords32(x, 4);
    }
}
