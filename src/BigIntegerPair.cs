/*
 * Holds two BigInteger values that the constructor sets once and nothing changes afterward.
 */
using Org.BouncyCastle.Math;

internal sealed class BigIntegerPair
{
	private readonly BigInteger _first;
	private readonly BigInteger _second;

	public BigIntegerPair(BigInteger first, BigInteger second)
	{
		_first = first;
		_second = second;
	}
}
