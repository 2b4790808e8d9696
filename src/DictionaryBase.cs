using System.Collections.Generic;

/// <summary>
/// A table of ASN.1 values keyed by object identifier, held as given.
/// </summary>
internal class DictionaryBase
{
	protected readonly IDictionary<DataNode, AdapterBase> entries;

	protected DictionaryBase(IDictionary<DataNode, AdapterBase> entries)
	{
		this.entries = entries;
	}
}
