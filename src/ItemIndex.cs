/*
 * Indexes items by a long key taken from each one, keeping both a key-to-item map and the keys in
 * input order. SourceResolver entries are skipped, and any other non-Item entry throws
 * IndexException.
 */
using System.Collections.Generic;

internal sealed class ItemIndex
{
	private readonly IDictionary<long, Item> entriesByKey;

	private readonly IList<long> orderedKeys;

	private ItemIndex(IDictionary<long, Item> allocationsMap, IList<long> allocationsOrdered)
	{
		entriesByKey = allocationsMap;
		orderedKeys = allocationsOrdered;
	}

	public ItemIndex(IEnumerable<IItem> allocations)
	{
		entriesByKey = new Dictionary<long, Item>();
		orderedKeys = new List<long>();
		foreach (IItem allocation in allocations)
		{
			if (allocation is SourceResolver)
			{
				continue;
			}
			Item obj = allocation as Item;
			if ((object)obj == null)
			{
				throw new IndexException(InvariantStringOrder.usn((object)allocation) + StringTable.vqk(2071127878));
			}
			long num = obj.__nad1aebc255d72b3cd794d647().ovg();
			// A repeated key makes Dictionary.Add throw ArgumentException, so keys must be unique.
			entriesByKey.Add(num, obj);
			orderedKeys.Add(num);
		}
	}
}
