/*
 * A triple of non-negative integers named x, y and z. It is read from a PacketReader in that order
 * or built from BigIntegers, and Encode writes them in the same order so that reading and writing
 * match.
 */
using Org.BouncyCastle.Math;

internal sealed class ProjectivePoint
    : EncoderBase, IDisplayLabel
{
    private readonly NonNegativeInteger x;
    private readonly NonNegativeInteger y;
    private readonly NonNegativeInteger z;

    public ProjectivePoint(PacketReader reader)
    {
        x = new NonNegativeInteger(reader);
        y = new NonNegativeInteger(reader);
        z = new NonNegativeInteger(reader);
    }

    public ProjectivePoint(BigInteger x, BigInteger y, BigInteger z)
    {
        this.x = new NonNegativeInteger(x);
        this.y = new NonNegativeInteger(y);
        this.z = new NonNegativeInteger(z);
    }

    internal override void Encode(System.IO.Stream output)
    {
        x.Encode(output);
        y.Encode(output);
        z.Encode(output);
    }
}
