using Org.BouncyCastle.Math;

sealed class CurveParams : IStateHolder
{
    /// <summary>
    /// One shared BigInteger constant, set once for all instances.
    /// </summary>
    private static readonly BigInteger BaseValue = BigInteger.bhjw;
    private CurveField field;
}
