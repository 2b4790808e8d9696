/*
 * Keeps a two-way lookup between names and DataNode identifiers, filled once by the static
 * constructor through Register. Name keys ignore letter case by ordinal comparison, while node
 * keys use DataNode's own equality. Both dictionaries are written only together, in Register, so
 * each registered pair appears in both directions.
 */
using System;
using System.Collections.Generic;

internal static partial class CodeMappings
{
    private static readonly Dictionary<string, DataNode> byName;
    private static readonly Dictionary<DataNode, string> byNode;

    static CodeMappings()
    {
        // Ordinal, case-insensitive keys mean two names that differ only in letter case land on
        // the same entry.
        byName = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
        byNode = new Dictionary<DataNode, string>();
        // Fifteen pairs are registered. If one node were registered under two names, byName would
        // still reach it from both names, but byNode would map it back only to the later name.
        Register(StringTable.Get(2071146315), ObjectIdentifiers.Oid13);
        Register(StringTable.Get(2071146311), ObjectIdentifiers.Oid21);
        Register(StringTable.Get(2071146355), ObjectIdentifiers.Oid15);
        Register(StringTable.Get(2071146351), ObjectIdentifiers.Oid31);
        Register(StringTable.Get(2071146267), ObjectIdentifiers.Oid33);
        Register(StringTable.Get(2071146263), ObjectIdentifiers.Oid3);
        Register(StringTable.Get(2071146243), ObjectIdentifiers.Oid20);
        Register(StringTable.Get(2071146303), ObjectIdentifiers.Oid14);
        Register(StringTable.Get(2071146283), ObjectIdentifiers.Oid30);
        Register(StringTable.Get(2071146279), ObjectIdentifiers.Oid32);
        Register(StringTable.Get(2071145683), ObjectIdentifiers.Oid34);
        Register(StringTable.Get(2071145679), ObjectIdentifiers.Oid27);
        Register(StringTable.Get(2071145723), ObjectIdentifiers.Oid35);
        Register(StringTable.Get(2071145719), ObjectIdentifiers.Oid28);
        Register(StringTable.Get(2071145699), ObjectIdentifiers.Oid29);
    }

    /// <summary>
    /// Ties a name and an identifier both ways. A later entry under the same name or identifier
    /// replaces the earlier one rather than throwing.
    /// </summary>
    private static void Register(string name, DataNode node)
    {
        byName[name] = node;
        byNode[node] = name;
    }

}
