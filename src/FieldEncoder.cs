/// <summary>
/// Words of a 113-bit binary field element.
/// </summary>
internal static class FieldEncoder
{
    internal static ulong[] FromBigInteger(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords64(x, 2);
    }
}
