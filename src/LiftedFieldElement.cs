using System.Collections.Concurrent;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;

/// <summary>
/// Field elements whose arithmetic runs on the package's field elements. Each subclass says how to
/// read its value (ToBigInteger), how to lift a value into its field (Lift) and how to build one
/// of its own from a value (Create); the operations lift both operands, compute, and build the
/// result back.
/// </summary>
internal abstract class LiftedFieldElement : CurvePoint
{
    private static readonly ConcurrentDictionary<string, ECCurve> Fields = new ConcurrentDictionary<string, ECCurve>();

    protected abstract ECFieldElement Lift(BigInteger x);

    protected abstract CurvePoint Create(BigInteger x);

    public override CurvePoint Add(CurvePoint b) => Wrap(Self().Add(Lift(b.ToBigInteger())));

    public override CurvePoint Negate() => Wrap(Self().Negate());

    public override CurvePoint Subtract(CurvePoint b) => Wrap(Self().Subtract(Lift(b.ToBigInteger())));

    public override CurvePoint Multiply(CurvePoint b) => Wrap(Self().Multiply(Lift(b.ToBigInteger())));

    public override CurvePoint Divide(CurvePoint b) => Wrap(Self().Divide(Lift(b.ToBigInteger())));

    public override CurvePoint Square() => Wrap(Self().Square());

    public override CurvePoint Invert() => Wrap(Self().Invert());

    /// <summary>
    /// Null when the element has no square root.
    /// </summary>
    public override CurvePoint Sqrt() => Wrap(Self().Sqrt());

    public override CurvePoint Twice()
    {
        ECFieldElement self = Self();
        return Wrap(self.Add(self));
    }

    private ECFieldElement Self() => Lift(ToBigInteger());

    private CurvePoint Wrap(ECFieldElement element) => element == null ? null : Create(element.ToBigInteger());

    /// <summary>
    /// The element of GF(2^m) reduced by x^m + x^k3 + x^k2 + x^k1 + 1 (k2 and k3 zero for a trinomial).
    /// </summary>
    protected static ECFieldElement BinaryField(int m, int k1, int k2, int k3, BigInteger x)
    {
        ECCurve field = Fields.GetOrAdd(m + ":" + k1 + ":" + k2 + ":" + k3, _ => k2 == 0
            ? new F2mCurve(m, k1, BigInteger.Zero, BigInteger.One)
            : new F2mCurve(m, k1, k2, k3, BigInteger.Zero, BigInteger.One));
        return field.FromBigInteger(x);
    }

    /// <summary>
    /// The element of the prime field of order q.
    /// </summary>
    protected static ECFieldElement PrimeField(BigInteger q, BigInteger x)
    {
        ECCurve field = Fields.GetOrAdd(q.ToString(16), _ => new FpCurve(q, BigInteger.Zero, BigInteger.Zero));
        return field.FromBigInteger(x);
    }

    /// <summary>
    /// The value of little-endian 32-bit words.
    /// </summary>
    internal static BigInteger FromWords(uint[] words)
    {
        byte[] bytes = new byte[words.Length * 4];
        for (int i = 0; i < words.Length; i++)
        {
            uint word = words[words.Length - 1 - i];
            bytes[i * 4] = (byte)(word >> 24);
            bytes[i * 4 + 1] = (byte)(word >> 16);
            bytes[i * 4 + 2] = (byte)(word >> 8);
            bytes[i * 4 + 3] = (byte)word;
        }
        return new BigInteger(1, bytes);
    }

    /// <summary>
    /// The value of little-endian 64-bit words.
    /// </summary>
    internal static BigInteger FromWords(ulong[] words)
    {
        byte[] bytes = new byte[words.Length * 8];
        for (int i = 0; i < words.Length; i++)
        {
            ulong word = words[words.Length - 1 - i];
            for (int j = 0; j < 8; j++)
            {
                bytes[i * 8 + j] = (byte)(word >> (56 - 8 * j));
            }
        }
        return new BigInteger(1, bytes);
    }

    /// <summary>
    /// A non-negative value as a fixed number of little-endian 32-bit words.
    /// </summary>
    internal static uint[] ToWords32(BigInteger x, int count)
    {
        uint[] words = new uint[count];
        for (int i = 0; i < count; i++)
        {
            words[i] = (uint)x.ShiftRight(32 * i).IntValue;
        }
        return words;
    }

    /// <summary>
    /// A non-negative value as a fixed number of little-endian 64-bit words.
    /// </summary>
    internal static ulong[] ToWords64(BigInteger x, int count)
    {
        ulong[] words = new ulong[count];
        for (int i = 0; i < count; i++)
        {
            words[i] = (ulong)x.ShiftRight(64 * i).LongValue;
        }
        return words;
    }
}
