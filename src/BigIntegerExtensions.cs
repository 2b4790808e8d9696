using System.Collections.Generic;
using Org.BouncyCastle.Math;

/// <summary>
/// Members that the code calls on Org.BouncyCastle.Math.BigInteger under other names than the
/// package gives them, and the small-prime tables that the package keeps internal.
/// </summary>
internal static class BigIntegerExtensions
{
    private static readonly BigInteger seven = BigInteger.ValueOf(7);

    /// <summary>
    /// The odd primes below 1024 in groups whose product fits in an int, and those products, as
    /// used for trial division before a probable-prime test.
    /// </summary>
    private static readonly int[][] primeLists = BuildPrimeLists();
    private static readonly int[] primeProducts = System.Array.ConvertAll(primeLists, list =>
    {
        int product = 1;
        foreach (int p in list)
        {
            product *= p;
        }
        return product;
    });

    extension(BigInteger)
    {
        public static BigInteger bhjv => BigInteger.Zero;

        public static BigInteger bhjw => BigInteger.One;

        public static BigInteger bhkc => seven;

        public static BigInteger DefaultValue => BigInteger.One;

        public static int[][] IntTables => primeLists;

        public static int[] IntValues => primeProducts;

        public static BigInteger FromInt32(int value) => BigInteger.ValueOf(value);
    }

    extension(BigInteger value)
    {
        public int GetSign() => value.SignValue;

        public int GetSignValue() => value.SignValue;

        public int boka() => value.SignValue;

        public int GetBitLength() => value.BitLength;

        public string bojg(int radix) => value.ToString(radix);
    }

    private static int[][] BuildPrimeLists()
    {
        List<int[]> lists = new List<int[]>();
        List<int> current = new List<int>();
        long product = 1;
        for (int n = 3; n < 1024; n += 2)
        {
            bool prime = true;
            for (int d = 3; d * d <= n; d += 2)
            {
                if (n % d == 0)
                {
                    prime = false;
                    break;
                }
            }
            if (!prime)
            {
                continue;
            }
            if (product * n > int.MaxValue)
            {
                lists.Add(current.ToArray());
                current.Clear();
                product = 1;
            }
            current.Add(n);
            product *= n;
        }
        lists.Add(current.ToArray());
        return lists.ToArray();
    }
}
