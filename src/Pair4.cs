/*
 * Pairs two TimeWrapper values; the constructor throws ArgumentNullException when either one is
 * null.
 */
using System;

internal sealed class Pair4 : AdapterBase
{
	private readonly TimeWrapper first;

	private readonly TimeWrapper second;

	public Pair4(TimeWrapper first, TimeWrapper second)
	{
		this.first = first ?? throw new ArgumentNullException(StringTable.Get(2071109720));
		this.second = second ?? throw new ArgumentNullException(StringTable.Get(2071109719));
	}
}
