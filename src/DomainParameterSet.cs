/*
 * Stores an integer id and three big integers, each wrapped in its own NumberWrapper when
 * constructed.
 */
using Org.BouncyCastle.Math;

internal sealed class DomainParameterSet : AdapterBase
{
	private readonly int id;

	private readonly NumberWrapper first;

	private readonly NumberWrapper second;

	private readonly NumberWrapper third;

	public DomainParameterSet(int id, BigInteger first, BigInteger second, BigInteger third)
	{
		this.id = id;
		this.first = new NumberWrapper(first);
		this.second = new NumberWrapper(second);
		this.third = new NumberWrapper(third);
	}
}
