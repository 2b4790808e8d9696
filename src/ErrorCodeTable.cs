/*
 * Maps names to DataNode identifiers through one private, case-insensitive dictionary, filled once
 * by the static constructor. Many names resolve to the same node: 60 names cover 25 distinct nodes
 * across ConstantTypes, ConstantsH, ConstantsC, CatalogNodes and ConstantsE. The class is static,
 * so the table is built on its first use and not changed afterwards.
 */
using System;
using System.Collections.Generic;

internal static class ErrorCodeTable
{
    private static readonly Dictionary<string, DataNode> entries;

    static ErrorCodeTable()
    {
        // OrdinalIgnoreCase makes names that differ only in letter case count as the same key.
        entries = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
        // Add, unlike the indexer, throws on a repeated key. Because this runs in the static
        // constructor, a duplicate, even one differing only in letter case, makes every use of the
        // class fail with TypeInitializationException. Each new name must therefore be unique
        // ignoring case. This line and the next give two names for ConstantTypes.Value1, and the
        // following two give two for Value2.
        entries.Add(StringTable.Get(2071048643), ConstantTypes.Value1);
        entries.Add(StringTable.Get(2071048686), ConstantTypes.Value1);
        entries.Add(StringTable.Get(2071048607), ConstantTypes.Value2);
        entries.Add(StringTable.Get(2071048634), ConstantTypes.Value2);
        // From here, Value3, Value8, Value5, Value6, Value7, Value9 and Value10 each get four
        // names in consecutive runs.
        entries.Add(StringTable.Get(2071048619), ConstantTypes.Value3);
        entries.Add(StringTable.Get(2071048535), ConstantTypes.Value3);
        entries.Add(StringTable.Get(2071048560), ConstantTypes.Value3);
        entries.Add(StringTable.Get(2071048550), ConstantTypes.Value3);
        entries.Add(StringTable.Get(2071048469), ConstantTypes.Value8);
        entries.Add(StringTable.Get(2071048503), ConstantTypes.Value8);
        entries.Add(StringTable.Get(2071051990), ConstantTypes.Value8);
        entries.Add(StringTable.Get(2071052026), ConstantTypes.Value8);
        entries.Add(StringTable.Get(2071052015), ConstantTypes.Value5);
        entries.Add(StringTable.Get(2071051913), ConstantTypes.Value5);
        entries.Add(StringTable.Get(2071051944), ConstantTypes.Value5);
        entries.Add(StringTable.Get(2071051868), ConstantTypes.Value5);
        entries.Add(StringTable.Get(2071051841), ConstantTypes.Value6);
        entries.Add(StringTable.Get(2071051875), ConstantTypes.Value6);
        entries.Add(StringTable.Get(2071051778), ConstantTypes.Value6);
        entries.Add(StringTable.Get(2071051830), ConstantTypes.Value6);
        entries.Add(StringTable.Get(2071052251), ConstantTypes.Value7);
        entries.Add(StringTable.Get(2071052229), ConstantTypes.Value7);
        entries.Add(StringTable.Get(2071052260), ConstantTypes.Value7);
        entries.Add(StringTable.Get(2071052168), ConstantTypes.Value7);
        entries.Add(StringTable.Get(2071052221), ConstantTypes.Value9);
        entries.Add(StringTable.Get(2071052112), ConstantTypes.Value9);
        entries.Add(StringTable.Get(2071052148), ConstantTypes.Value9);
        entries.Add(StringTable.Get(2071052061), ConstantTypes.Value9);
        entries.Add(StringTable.Get(2071052091), ConstantTypes.Value10);
        entries.Add(StringTable.Get(2071051486), ConstantTypes.Value10);
        entries.Add(StringTable.Get(2071051506), ConstantTypes.Value10);
        entries.Add(StringTable.Get(2071051419), ConstantTypes.Value10);
        // ConstantTypes.Value4 has five names, the most of any node. Its position after Value10
        // has no effect, because insertion order does not affect lookup.
        entries.Add(StringTable.Get(2071051753), ConstantTypes.Value4);
        entries.Add(StringTable.Get(2071051670), ConstantTypes.Value4);
        entries.Add(StringTable.Get(2071051709), ConstantTypes.Value4);
        entries.Add(StringTable.Get(2071051608), ConstantTypes.Value4);
        entries.Add(StringTable.Get(2071051591), ConstantTypes.Value4);
        // The three ConstantsH nodes, and then ConstantsC.Value6, each get two names.
        entries.Add(StringTable.Get(2071051618), ConstantsH.Value1);
        entries.Add(StringTable.Get(2071051523), ConstantsH.Value1);
        entries.Add(StringTable.Get(2071051562), ConstantsH.Value2);
        entries.Add(StringTable.Get(2071050955), ConstantsH.Value2);
        entries.Add(StringTable.Get(2071050994), ConstantsH.Value3);
        entries.Add(StringTable.Get(2071050899), ConstantsH.Value3);
        entries.Add(StringTable.Get(2071050938), ConstantsC.Value6);
        entries.Add(StringTable.Get(2071050920), ConstantsC.Value6);
        // Each of the four catalog nodes has a single name.
        entries.Add(StringTable.Get(2071050846), CatalogNodes.Node1);
        entries.Add(StringTable.Get(2071050818), CatalogNodes.Node2);
        entries.Add(StringTable.Get(2071050870), CatalogNodes.Node3);
        entries.Add(StringTable.Get(2071050778), CatalogNodes.Node4);
        // ConstantsC.Value1 has two names; Value2 to Value5 have one each.
        entries.Add(StringTable.Get(2071050766), ConstantsC.Value1);
        entries.Add(StringTable.Get(2071050802), ConstantsC.Value1);
        entries.Add(StringTable.Get(2071050790), ConstantsC.Value2);
        entries.Add(StringTable.Get(2071051208), ConstantsC.Value3);
        entries.Add(StringTable.Get(2071051250), ConstantsC.Value4);
        entries.Add(StringTable.Get(2071051236), ConstantsC.Value5);
        // ConstantsE.Value1 has two names and Value2 has three.
        entries.Add(StringTable.Get(2071051047), ConstantsE.Value1);
        entries.Add(StringTable.Get(2071050434), ConstantsE.Value1);
        entries.Add(StringTable.Get(2071050476), ConstantsE.Value2);
        entries.Add(StringTable.Get(2071050377), ConstantsE.Value2);
        entries.Add(StringTable.Get(2071050415), ConstantsE.Value2);
    }
}
