/*
 * Described item holding a dictionary of named entries keyed by string, created with or without an
 * id.
 */
using System.Collections.Generic;

public sealed class NamedEntryTable : DescribedItem2
{
    private readonly Dictionary<string, NamedEntry> entries = new Dictionary<string, NamedEntry>();

    internal NamedEntryTable(int id) : base(id)
    {
    }

    internal NamedEntryTable()
    {
    }
}
