/*
 * Pairs a curve point with a scalar; a point at infinity is refused, and a null point fails at the
 * IsInfinity call.
 */
using Org.BouncyCastle.Math;
using System;

internal sealed class ScalarKeyParameters : KeyInfo
{
	private readonly CurveInfo2 point;

	private readonly BigInteger scalar;

	public ScalarKeyParameters(CurveInfo2 point, BigInteger scalar)
	{
		if (point.IsInfinity())
		{
			throw new ArgumentException("point at infinity");
		}
		this.point = point;
		this.scalar = scalar;
	}
}
