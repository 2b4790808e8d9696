/*
 * Keeps per-node property values in a map keyed by DataNode.
 */
using System.Collections.Generic;

internal sealed class PropertyStore : pd
{
	private readonly IDictionary<DataNode, object> properties;

	public PropertyStore()
	{
		properties = new Dictionary<DataNode, object>();
	}

	public PropertyStore(NodeCollection nodes)
	{
		// A null collection falls back to an empty dictionary.
		if (nodes != null)
		{
			properties = nodes.vcf();
			return;
		}
		properties = new Dictionary<DataNode, object>();
	}
}
