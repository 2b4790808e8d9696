/*
 * Holds four NumberWrapper values and a NonNullPair. The constructor requires the first three
 * values and accepts null for the fourth and for the pair.
 */
using System;

internal sealed class RsaPrivateKeyWrapper : AdapterBase
{
	private readonly NumberWrapper first;

	private readonly NumberWrapper second;

	private readonly NumberWrapper third;

	private readonly NumberWrapper fourth;

	private readonly NonNullPair pair;

	public RsaPrivateKeyWrapper(NumberWrapper first, NumberWrapper second, NumberWrapper third, NumberWrapper fourth, NonNullPair pair)
	{
		this.first = first ?? throw new ArgumentNullException(StringTable.Get(2071115196));
		this.second = second ?? throw new ArgumentNullException(StringTable.Get(2071115179));
		this.third = third ?? throw new ArgumentNullException(StringTable.Get(2071115174));
		this.fourth = fourth;
		this.pair = pair;
	}
}
