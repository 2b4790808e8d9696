/*
 * Keeps texts keyed by float values in ascending key order. SortedList rejects duplicate keys on
 * Add. Entries returns the live list, and the capacity argument goes to the base, not to the list.
 */
using System.Collections.Generic;

public sealed class SortedFloatTable : DescribedItem2
{
    private readonly SortedList<float, string> _entries = new SortedList<float, string>();

    /// <summary>
    /// The texts by value.
    /// </summary>
    public SortedList<float, string> Entries
    {
        get
        {
            return _entries;
        }
    }

    internal SortedFloatTable(int capacity) : base(capacity)
    {
    }

    internal SortedFloatTable()
    {
    }
}
