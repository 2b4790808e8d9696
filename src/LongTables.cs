/// <summary>
/// Words of a 571-bit binary field element.
/// </summary>
internal static class LongTables
{
    internal static ulong[] FromBigInteger(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords64(x, 9);
    }
}
