/*
 * Holds static copies of BigInteger's default value, 12, 24 and its int tables, plus bigValues,
 * which has each entry of values as a BigInteger in the same order.
 */
using Org.BouncyCastle.Math;

internal sealed class BigIntegerTables {

    private static readonly BigInteger baseValue = BigInteger.DefaultValue;
    private static readonly BigInteger twelve = BigInteger.FromInt32(12);
    private static readonly BigInteger twentyFour = BigInteger.FromInt32(24);
    private static readonly int[][] tables = BigInteger.IntTables;
    private static readonly int[] values = BigInteger.IntValues;
    private static readonly BigInteger[] bigValues = System.Array.ConvertAll(values, i => BigInteger.FromInt32(i));
}
