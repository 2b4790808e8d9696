using Org.BouncyCastle.Math;

/// <summary>
/// A prime-order group for a password-authenticated key exchange: the prime p, the prime order q
/// of the subgroup, and its generator g.
/// </summary>
internal sealed class CurveParameters
{
	private readonly BigInteger p;

	private readonly BigInteger q;

	private readonly BigInteger g;

	public CurveParameters(BigInteger p, BigInteger q, BigInteger g)
	{
		this.p = p;
		this.q = q;
		this.g = g;
	}

	public BigInteger GetP()
	{
		return p;
	}

	public BigInteger GetQ()
	{
		return q;
	}

	public BigInteger GetG()
	{
		return g;
	}
}
