/*
 * Keeps an ordered list of entry keys, either empty or copied from a ColumnSet.
 */
using System.Collections.Generic;

internal sealed class ItemCollection3
{
    private readonly List<EntryKey> entries = new List<EntryKey>();

    public ItemCollection3()
    {
    }

    public ItemCollection3(ColumnSet columns)
    {
        // A null column set leaves the list empty, as the parameterless constructor does.
        if (columns != null)
        {
            EntryKey[] items = columns.ToArray();
            for (int index = 0; index != columns.GetCount(); index++)
            {
                entries.Add(items[index]);
            }
        }
    }
}
