/*
 * Pairs an identifier node with an inner adapter; the constructor throws ArgumentNullException
 * when either one is null.
 */
using System;

internal sealed class TaggedWrapper : AdapterBase
{
	private readonly DataNode node;

	private readonly AdapterBase inner;

	public TaggedWrapper(DataNode node, AdapterBase inner)
	{
		this.node = node ?? throw new ArgumentNullException(StringTable.Get(2071165118));
		this.inner = inner ?? throw new ArgumentNullException(StringTable.Get(2071165109));
	}
}
