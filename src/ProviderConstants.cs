/*
 * Provides static constants: a provider name and OID taken from SymbolTable2, iteration bounds of
 * 5 and 6, eleven supported names, and a per-thread set of key blocks.
 */
using System.Collections.Generic;
using System.Threading;

internal static class ProviderConstants
{
    internal static readonly string ProviderName = SymbolTable2.defaultName;
    internal static readonly DataNode ProviderOid = SymbolTable2.defaultKey;
    internal static readonly int MinIterations = 5;
    internal static readonly int MaxIterations = 6;
    /// <summary>
    /// A ThreadLocal created without a factory starts as null on each thread, so every thread sees
    /// only a set it assigns itself.
    /// </summary>
    private static readonly ThreadLocal<HashSet<KeyBlock2>> ActiveBlocks = new ThreadLocal<HashSet<KeyBlock2>>();

    internal static readonly string[] SupportedNames = new string[]
    {
        StringTable.Get(2071016123),
        StringTable.Get(2071016105),
        StringTable.Get(2071016029),
        StringTable.Get(2071016000),
        StringTable.Get(2071016041),
        StringTable.Get(2071015966),
        StringTable.Get(2071015941),
        StringTable.Get(2071015983),
        StringTable.Get(2071016409),
        StringTable.Get(2071016397),
        StringTable.Get(2071016426)
    };
}
