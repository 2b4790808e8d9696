/*
 * Holds a data node and an array of filter factories; either one may be null, but the constructor
 * throws ArgumentException when both are.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;

internal sealed class ComboKey : AdapterBase
{
	private readonly DataNode node;
	private readonly FilterFactory[] filters;
	public ComboKey(DataNode node, FilterFactory[] filters)
	{
		if (node == null && filters == null)
		{
			throw new ArgumentException(StringTable.Get(2071111312));
		}
		this.node = node;
		this.filters = filters;
	}
}
