/*
 * Holds values keyed by DataNode, taken from a node collection when one is given.
 */
#nullable enable
using System.Collections.Generic;

internal sealed class PropertyBag : PropertyStore2
{
	public PropertyBag()
	{
		values = new Dictionary<DataNode, object>();
	}

	public PropertyBag(NodeCollection nodes)
	{
		if (nodes != null)
		{
			// A null collection gets a new empty dictionary instead.
			values = nodes.vcf();
			return;
		}
		values = new Dictionary<DataNode, object>();
	}

	private readonly IDictionary<DataNode, object> values;
}
