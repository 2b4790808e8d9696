/// <summary>
/// Words of a 163-bit binary field element.
/// </summary>
internal static class BinaryField163
{
    internal static ulong[] FromBigInteger(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords64(x, 3);
    }
}
