/*
 * Stores required guard options and optional stream options; null guard options throw at
 * construction.
 */
using System;

internal sealed class NamedStream2 : AdapterBase
{
	private readonly GuardOptions guard;

	private readonly StreamOptions options;

	public NamedStream2(GuardOptions guard, StreamOptions options)
	{
		this.guard = guard ?? throw new ArgumentNullException(StringTable.Get(2071188416));
		this.options = options;
	}
}
