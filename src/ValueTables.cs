/// <summary>
/// Words of a 131-bit binary field element.
/// </summary>
internal static class ValueTables
{
    internal static ulong[] FromBigInteger(Org.BouncyCastle.Math.BigInteger x)
    {
        return LiftedFieldElement.ToWords64(x, 3);
    }
}
