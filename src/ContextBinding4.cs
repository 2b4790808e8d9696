/*
 * Pairs a filter factory with a number wrapper and rejects either one if it is null, before it is
 * stored.
 */
#nullable enable
using System;

internal sealed class ContextBinding4 : AdapterBase
{
	public ContextBinding4(FilterFactory filterFactory, NumberWrapper number)
	{
		if (filterFactory == null)
		{
			throw new ArgumentNullException("action");
		}
		this.filterFactory = filterFactory;
		if (number == null)
		{
			throw new ArgumentNullException("parameters");
		}
		this.parameters = number;
	}

	private readonly FilterFactory filterFactory;

	private readonly NumberWrapper parameters;
}
