using System;
using System.Collections.Generic;

internal sealed class WorkerItem
{
	private readonly SymbolTable[] _tables;

	internal WorkerItem(PoolSettings settings, int count)
	{
		// Each slot gets its own table built from the same settings; a count of zero gives an
		// empty array, and a negative count throws.
		_tables = new SymbolTable[count];
		for (int i = 0; i < count; i++)
		{
			_tables[i] = new SymbolTable(settings);
		}
	}
}
