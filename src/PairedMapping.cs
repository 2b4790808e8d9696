using System;
using System.Collections.Generic;

internal sealed class PairedMapping : AdapterBase
{
	private readonly DataNode node;

	private readonly AdapterBase adapter;

	public PairedMapping(DataNode dataNode, AdapterBase adapterBase)
	{
		// Both the node and the adapter are required; a null for either throws before any field is
		// set.
		if (dataNode == null)
		{
			throw new System.ArgumentNullException(StringTable.Get(2071195347));
		}
		if (adapterBase == null)
		{
			throw new System.ArgumentNullException(StringTable.Get(2071195342));
		}
		node = dataNode;
		adapter = adapterBase;
	}
}
