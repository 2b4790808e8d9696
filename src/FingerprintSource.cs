using Org.BouncyCastle.Math;
using Org.BouncyCastle.Utilities;

/// <summary>
/// A point on an elliptic curve in affine coordinates; without coordinates it is the point at
/// infinity. Encodes as 0x00 (infinity), 0x04 || x || y, or compressed 0x02/0x03 || x with the
/// low bit of y (of y/x on binary curves) in the prefix.
/// </summary>
internal abstract class FingerprintSource
{
    protected readonly IFieldFactory curve;
    protected readonly CurvePoint x;
    protected readonly CurvePoint y;

    protected FingerprintSource(IFieldFactory curve, CurvePoint x, CurvePoint y)
    {
        this.curve = curve;
        this.x = x;
        this.y = y;
    }

    internal bool IsInfinity => x == null || y == null;

    internal byte[] Encode(bool compressed)
    {
        if (IsInfinity)
        {
            return new byte[1];
        }
        int length = (curve.GetFieldSize() + 7) / 8;
        byte[] xBytes = BigIntegers.AsUnsignedByteArray(length, x.ToBigInteger());
        if (compressed)
        {
            byte[] result = new byte[1 + length];
            result[0] = (byte)(YTilde() ? 0x03 : 0x02);
            xBytes.CopyTo(result, 1);
            return result;
        }
        byte[] yBytes = BigIntegers.AsUnsignedByteArray(length, y.ToBigInteger());
        byte[] encoded = new byte[1 + 2 * length];
        encoded[0] = 0x04;
        xBytes.CopyTo(encoded, 1);
        yBytes.CopyTo(encoded, 1 + length);
        return encoded;
    }

    /// <summary>
    /// The point in affine form, which it always is.
    /// </summary>
    internal FingerprintSource Normalize()
    {
        return this;
    }

    internal IFieldFactory GetFactory()
    {
        return curve;
    }

    private bool YTilde()
    {
        if (curve is BinaryCurve)
        {
            return x.ToBigInteger().SignValue != 0 && y.Divide(x).ToBigInteger().TestBit(0);
        }
        return y.ToBigInteger().TestBit(0);
    }
}
