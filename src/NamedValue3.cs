/*
 * Pairs a required object identifier with a value that may be null; construction is private.
 */
using System;

internal sealed class NamedValue3 : AdapterBase
{
	private readonly ObjectIdentifier identifier;

	private readonly AdapterBase value;

	private NamedValue3(ObjectIdentifier identifier, AdapterBase value)
	{
		if (identifier == null)
		{
			throw new ArgumentNullException("input");
		}
		this.identifier = identifier;
		this.value = value;
	}
}
