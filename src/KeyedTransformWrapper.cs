/*
 * Pairs an identifier node with an inner adapter; the constructor throws ArgumentNullException
 * when either one is null.
 */
using System;

internal sealed class KeyedTransformWrapper : AdapterBase
{
	private readonly DataNode node;

	private readonly AdapterBase inner;

	public KeyedTransformWrapper(DataNode node, AdapterBase inner)
	{
		this.node = node ?? throw new ArgumentNullException(StringTable.Get(2071148284));
		this.inner = inner ?? throw new ArgumentNullException(StringTable.Get(2071148267));
	}
}
