using Org.BouncyCastle.Math;

/// <summary>
/// Prime-order group of the password-authenticated key exchange: modulus p, group order q
/// (dividing p - 1) and generator g.
/// </summary>
internal sealed class CurveParameters
{
    private readonly BigInteger p;

    private readonly BigInteger q;

    private readonly BigInteger g;

    public CurveParameters(BigInteger p, BigInteger q, BigInteger g)
    {
        this.p = p ?? throw new System.ArgumentNullException(nameof(p));
        this.q = q ?? throw new System.ArgumentNullException(nameof(q));
        this.g = g ?? throw new System.ArgumentNullException(nameof(g));
    }

    public BigInteger GetP() => p;

    public BigInteger GetQ() => q;

    public BigInteger GetG() => g;
}
