/*
 * Builds six static lookup tables that link identifier nodes to table strings, all filled once by
 * the static constructor when the class is first used. Register writes a name and a second name
 * together. Later Add calls fill more Names and SecondaryNames entries, then Aliases, OidsByName,
 * KnownOids and OidMappings. The same table strings recur across these tables and
 * AlgorithmNameResolver's Oids map, so changing one entry often means changing its partners. An
 * exception in a static constructor leaves the whole type unusable.
 */
using System.Collections.Generic;

internal static partial class OidRegistry
{
    /// <summary>
    /// Maps a node to its name. Registered nodes get the first string of their Register call. The
    /// twelve direct Adds instead reuse strings that Register passes elsewhere as second names.
    /// </summary>
    private static readonly Dictionary<DataNode, string> Names = new Dictionary<DataNode, string>();
    /// <summary>
    /// Maps a node to its second name. The direct Adds go the other way: each value is a string
    /// that Register passes as a first name, such as the one ConstantsH.Entry350 shares with
    /// ConstantsH.Entry355.
    /// </summary>
    private static readonly Dictionary<DataNode, string> SecondaryNames = new Dictionary<DataNode, string>();
    /// <summary>
    /// Maps a name to a one-element array holding another string. It is keyed with the default
    /// case-sensitive comparer, unlike AlgorithmNameResolver's Oids, where the array strings are
    /// keys.
    /// </summary>
    private static readonly Dictionary<string, string[]> Aliases = new Dictionary<string, string[]>();
    /// <summary>
    /// Maps ContentCatalog names to nine nodes. These are exactly the ConstantsC and
    /// CatalogEntry62-65 registrations that share their second name with ConstantsC.Entry536; the
    /// Resources2 and IdentifierSetA nodes with that second name are left out.
    /// </summary>
    private static readonly Dictionary<string, DataNode> OidsByName = new Dictionary<string, DataNode>();
    /// <summary>
    /// Holds forty nodes. No node registered with the second name of the largest Register group
    /// appears here, and neither do the IdentifierSetA nodes or TypeGroupE.Entry345. Every other
    /// registered node is listed, plus NodeDefinitions.ThirdChild and FourthChild, which are not
    /// registered.
    /// </summary>
    private static readonly HashSet<DataNode> KnownOids = new HashSet<DataNode>();
    /// <summary>
    /// Maps twelve nodes, in twos and fours, onto CatalogEntry2, 4, 12 and 13. Each target is a
    /// SecondaryNames key, and no source node appears in any other table here.
    /// </summary>
    private static readonly Dictionary<DataNode, DataNode> OidMappings = new Dictionary<DataNode, DataNode>();

    /// <summary>
    /// Order matters here. Register uses the indexer and may repeat a node, but each Add below
    /// throws if its key is already present, and that exception would fail type initialization.
    /// </summary>
    static OidRegistry()
    {
        // Two different nodes can share a full name pair, as ConstantsC.Entry575 and
        // ConstantsA.Entry245 do. The ten nodes here share one second name, which Names.Add also
        // gives to ConstantsC.Entry574.
        Register(ConstantsC.Entry575, StringTable.Get(2071106193), StringTable.Get(2071129982));
        Register(ConstantsA.Entry245, StringTable.Get(2071106193), StringTable.Get(2071129982));
        Register(CatalogNodes.CatalogEntry54, StringTable.Get(2071106125), StringTable.Get(2071129982));
        Register(CatalogNodes.CatalogEntry55, StringTable.Get(2071106218), StringTable.Get(2071129982));
        Register(CatalogNodes.CatalogEntry56, StringTable.Get(2071106215), StringTable.Get(2071129982));
        Register(CatalogNodes.CatalogEntry57, StringTable.Get(2071106128), StringTable.Get(2071129982));
        Register(CatalogNodes.CatalogEntry58, StringTable.Get(2071106059), StringTable.Get(2071129982));
        Register(CatalogNodes.CatalogEntry59, StringTable.Get(2071106174), StringTable.Get(2071129982));
        Register(CatalogNodes.CatalogEntry60, StringTable.Get(2071106153), StringTable.Get(2071129982));
        Register(CatalogNodes.CatalogEntry61, StringTable.Get(2071106072), StringTable.Get(2071129982));
        // These five share a second name with CatalogEntry62-65, Resources2.Entry479-480 and
        // IdentifierSetA.Entry188-192; Names.Add gives that string to ConstantsC.Entry538.
        Register(ConstantsC.Entry536, StringTable.Get(2071106193), StringTable.Get(2071107761));
        Register(ConstantsC.Entry540, StringTable.Get(2071106125), StringTable.Get(2071107761));
        Register(ConstantsC.Entry541, StringTable.Get(2071106218), StringTable.Get(2071107761));
        Register(ConstantsC.Entry542, StringTable.Get(2071106215), StringTable.Get(2071107761));
        Register(ConstantsC.Entry543, StringTable.Get(2071106128), StringTable.Get(2071107761));
        // TypeGroupE.Entry340-349 all share one second name.
        Register(TypeGroupE.Entry340, StringTable.Get(2071106193), StringTable.Get(2071118359));
        Register(TypeGroupE.Entry341, StringTable.Get(2071106125), StringTable.Get(2071118359));
        Register(TypeGroupE.Entry342, StringTable.Get(2071106218), StringTable.Get(2071118359));
        Register(TypeGroupE.Entry343, StringTable.Get(2071106215), StringTable.Get(2071118359));
        Register(TypeGroupE.Entry344, StringTable.Get(2071106128), StringTable.Get(2071118359));
        // Entry345's name is also ConstantsH.Entry354's first name, ConstantsH.Entry349's
        // SecondaryNames value and a key of AlgorithmNameResolver's Oids.
        Register(TypeGroupE.Entry345, StringTable.Get(2071106188), StringTable.Get(2071118359));
        Register(CatalogNodes.CatalogEntry62, StringTable.Get(2071106059), StringTable.Get(2071107761));
        Register(CatalogNodes.CatalogEntry63, StringTable.Get(2071106174), StringTable.Get(2071107761));
        Register(CatalogNodes.CatalogEntry64, StringTable.Get(2071106153), StringTable.Get(2071107761));
        Register(CatalogNodes.CatalogEntry65, StringTable.Get(2071106072), StringTable.Get(2071107761));
        // Resources2.Entry479 and 480 take the strings that SecondaryNames gives to CatalogEntry12
        // and 13, the targets of OidMappings.
        Register(Resources2.Entry479, StringTable.Get(2071118341), StringTable.Get(2071107761));
        Register(Resources2.Entry480, StringTable.Get(2071118388), StringTable.Get(2071107761));
        Register(TypeGroupE.Entry346, StringTable.Get(2071106059), StringTable.Get(2071118359));
        Register(TypeGroupE.Entry347, StringTable.Get(2071106174), StringTable.Get(2071118359));
        Register(TypeGroupE.Entry348, StringTable.Get(2071106153), StringTable.Get(2071118359));
        Register(TypeGroupE.Entry349, StringTable.Get(2071106072), StringTable.Get(2071118359));
        // This is the largest group sharing one second name, which ConstantsH.Entry354-356 and
        // IdentifierSetA.Entry183-184 below also use. ConstantsA.Entry236 and 238 have identical
        // pairs.
        Register(ConstantsA.Entry236, StringTable.Get(2071118375), StringTable.Get(2071129920));
        Register(ConstantsA.Entry238, StringTable.Get(2071118375), StringTable.Get(2071129920));
        Register(ConstantsA.Entry237, StringTable.Get(2071106203), StringTable.Get(2071129920));
        Register(ConstantsA.Entry246, StringTable.Get(2071106193), StringTable.Get(2071129920));
        Register(ConstantTypes.Entry173, StringTable.Get(2071106236), StringTable.Get(2071129920));
        Register(ConstantTypes.Entry174, StringTable.Get(2071118375), StringTable.Get(2071129920));
        Register(ConstantTypes.Entry175, StringTable.Get(2071106203), StringTable.Get(2071129920));
        Register(ConstantTypes.Entry176, StringTable.Get(2071106193), StringTable.Get(2071129920));
        Register(ConstantTypes.Entry185, StringTable.Get(2071106125), StringTable.Get(2071129920));
        Register(ConstantTypes.Entry182, StringTable.Get(2071106218), StringTable.Get(2071129920));
        Register(ConstantTypes.Entry183, StringTable.Get(2071106215), StringTable.Get(2071129920));
        Register(ConstantTypes.Entry184, StringTable.Get(2071106128), StringTable.Get(2071129920));
        Register(ConstantTypes.Entry186, StringTable.Get(2071118813), StringTable.Get(2071129920));
        Register(ConstantTypes.Entry187, StringTable.Get(2071118787), StringTable.Get(2071129920));
        Register(CatalogNodes.CatalogEntry66, StringTable.Get(2071106059), StringTable.Get(2071129920));
        Register(CatalogNodes.CatalogEntry67, StringTable.Get(2071106174), StringTable.Get(2071129920));
        Register(CatalogNodes.CatalogEntry68, StringTable.Get(2071106153), StringTable.Get(2071129920));
        Register(CatalogNodes.CatalogEntry69, StringTable.Get(2071106072), StringTable.Get(2071129920));
        // Resources2.Entry477 and 478 reuse the first names of Entry479 and 480 with a different
        // second name.
        Register(Resources2.Entry477, StringTable.Get(2071118341), StringTable.Get(2071118833));
        Register(Resources2.Entry478, StringTable.Get(2071118388), StringTable.Get(2071118833));
        Register(ConstantsH.Entry355, StringTable.Get(2071118818), StringTable.Get(2071129920));
        Register(ConstantsH.Entry354, StringTable.Get(2071106188), StringTable.Get(2071129920));
        Register(ConstantsH.Entry356, StringTable.Get(2071118738), StringTable.Get(2071129920));
        Register(IdentifierSetA.Entry188, StringTable.Get(2071106193), StringTable.Get(2071107761));
        Register(IdentifierSetA.Entry189, StringTable.Get(2071106125), StringTable.Get(2071107761));
        Register(IdentifierSetA.Entry190, StringTable.Get(2071106218), StringTable.Get(2071107761));
        Register(IdentifierSetA.Entry191, StringTable.Get(2071106215), StringTable.Get(2071107761));
        Register(IdentifierSetA.Entry192, StringTable.Get(2071106128), StringTable.Get(2071107761));
        Register(IdentifierSetA.Entry183, StringTable.Get(2071106193), StringTable.Get(2071129920));
        Register(IdentifierSetA.Entry184, StringTable.Get(2071106218), StringTable.Get(2071129920));
        // IdentifierSetA.Entry185 and 186 repeat the first names of Entry183 and 184 with another
        // second name, which Names.Add also gives to ConstantTypes.Entry181.
        Register(IdentifierSetA.Entry185, StringTable.Get(2071106193), StringTable.Get(2071118722));
        Register(IdentifierSetA.Entry186, StringTable.Get(2071106218), StringTable.Get(2071118722));
        // The ConstantsE and ConstantsF second names here reappear as the Names values of
        // ConstantsE.Entry181-182 and ConstantsF.Entry197-198, and the two IdentifierSetB nodes
        // share one second name.
        Register(ConstantsE.Entry183, StringTable.Get(2071118771), StringTable.Get(2071118754));
        Register(ConstantsE.Entry184, StringTable.Get(2071118771), StringTable.Get(2071118685));
        Register(ConstantsF.Entry199, StringTable.Get(2071118658), StringTable.Get(2071118698));
        Register(ConstantsF.Entry200, StringTable.Get(2071118608), StringTable.Get(2071118648));
        Register(IdentifierSetB.Entry393, StringTable.Get(2071106218), StringTable.Get(2071118630));
        Register(IdentifierSetB.Entry391, StringTable.Get(2071118044), StringTable.Get(2071118630));

        // These use Add rather than the indexer, so each key must be new to Names; a node already
        // passed to Register above would throw.
        Names.Add(ConstantsC.Entry574, StringTable.Get(2071129982));
        Names.Add(ConstantTypes.Entry172, StringTable.Get(2071129920));
        Names.Add(ConstantsH.Entry352, StringTable.Get(2071129920));
        Names.Add(Resources2.Entry472, StringTable.Get(2071129920));
        Names.Add(ConstantTypes.Entry181, StringTable.Get(2071118722));
        Names.Add(ConstantsE.Entry181, StringTable.Get(2071118754));
        Names.Add(ConstantsE.Entry182, StringTable.Get(2071118685));
        // These two keys are built from strings rather than taken from constants. Whether they
        // clash with an existing key depends on DataNode's own equality.
        Names.Add(new DataNode(StringTable.Get(2071118026)), StringTable.Get(2071118685));
        Names.Add(new DataNode(StringTable.Get(2071118071)), StringTable.Get(2071118754));
        Names.Add(ConstantsF.Entry197, StringTable.Get(2071118698));
        Names.Add(ConstantsF.Entry198, StringTable.Get(2071118648));
        Names.Add(ConstantsC.Entry538, StringTable.Get(2071107761));

        // These use Add as well, so no key here may be a registered node or repeat an earlier
        // line.
        SecondaryNames.Add(ConstantTypes.Entry205, StringTable.Get(2071106236));
        SecondaryNames.Add(ConstantTypes.Entry206, StringTable.Get(2071118375));
        SecondaryNames.Add(ConstantTypes.Entry207, StringTable.Get(2071106203));
        SecondaryNames.Add(ConstantsA.Entry244, StringTable.Get(2071106193));
        // CatalogEntry2-5 get the Aliases keys whose alias strings AlgorithmNameResolver's Oids
        // maps to these same nodes.
        SecondaryNames.Add(CatalogNodes.CatalogEntry5, StringTable.Get(2071106125));
        SecondaryNames.Add(CatalogNodes.CatalogEntry2, StringTable.Get(2071106218));
        SecondaryNames.Add(CatalogNodes.CatalogEntry3, StringTable.Get(2071106215));
        SecondaryNames.Add(CatalogNodes.CatalogEntry4, StringTable.Get(2071106128));
        SecondaryNames.Add(CatalogNodes.CatalogEntry6, StringTable.Get(2071118813));
        SecondaryNames.Add(CatalogNodes.CatalogEntry7, StringTable.Get(2071118787));
        SecondaryNames.Add(CatalogNodes.CatalogEntry8, StringTable.Get(2071106059));
        SecondaryNames.Add(CatalogNodes.CatalogEntry9, StringTable.Get(2071106174));
        SecondaryNames.Add(CatalogNodes.CatalogEntry10, StringTable.Get(2071106153));
        SecondaryNames.Add(CatalogNodes.CatalogEntry11, StringTable.Get(2071106072));
        SecondaryNames.Add(CatalogNodes.CatalogEntry12, StringTable.Get(2071118341));
        SecondaryNames.Add(CatalogNodes.CatalogEntry13, StringTable.Get(2071118388));
        // ConstantsH.Entry349-351 map back to the strings under which AlgorithmNameResolver's Oids
        // finds them, as CatalogEntry8-11 and ConstantTypes.Entry205-207 above also do.
        SecondaryNames.Add(ConstantsH.Entry350, StringTable.Get(2071118818));
        SecondaryNames.Add(ConstantsH.Entry349, StringTable.Get(2071106188));
        SecondaryNames.Add(ConstantsH.Entry351, StringTable.Get(2071118738));
        SecondaryNames.Add(ConstantsE.Entry170, StringTable.Get(2071118771));
        SecondaryNames.Add(new DataNode(StringTable.Get(2071117968)), StringTable.Get(2071118771));
        SecondaryNames.Add(ConstantsF.Entry193, StringTable.Get(2071118658));
        SecondaryNames.Add(ConstantsF.Entry194, StringTable.Get(2071118608));
        SecondaryNames.Add(IdentifierSetB.Entry389, StringTable.Get(2071118044));

        // The alias for this first key is mapped by AlgorithmNameResolver to Resources2.Entry469,
        // a node that none of these tables holds.
        Aliases.Add(StringTable.Get(2071106193), new string[] { StringTable.Get(2071118013) });
        Aliases.Add(StringTable.Get(2071106125), new string[] { StringTable.Get(2071117993) });
        Aliases.Add(StringTable.Get(2071106218), new string[] { StringTable.Get(2071117915) });
        Aliases.Add(StringTable.Get(2071106215), new string[] { StringTable.Get(2071117909) });
        Aliases.Add(StringTable.Get(2071106128), new string[] { StringTable.Get(2071117895) });

        // The ContentCatalog names are used as they are, and a repeated name would throw here.
        OidsByName.Add(ContentCatalog.AnjkName, ConstantsC.Entry536);
        OidsByName.Add(ContentCatalog.BaboName, ConstantsC.Entry540);
        OidsByName.Add(ContentCatalog.BablName, ConstantsC.Entry541);
        OidsByName.Add(ContentCatalog.BabmName, ConstantsC.Entry542);
        OidsByName.Add(ContentCatalog.BabnName, ConstantsC.Entry543);
        OidsByName.Add(ContentCatalog.BabrName, CatalogNodes.CatalogEntry62);
        OidsByName.Add(ContentCatalog.BabsName, CatalogNodes.CatalogEntry63);
        OidsByName.Add(ContentCatalog.BabtName, CatalogNodes.CatalogEntry64);
        OidsByName.Add(ContentCatalog.BabuName, CatalogNodes.CatalogEntry65);

        // HashSet.Add ignores a repeat instead of throwing, so a duplicate line here would pass
        // unnoticed.
        KnownOids.Add(ConstantsC.Entry575);
        KnownOids.Add(ConstantsA.Entry245);
        KnownOids.Add(CatalogNodes.CatalogEntry54);
        KnownOids.Add(CatalogNodes.CatalogEntry55);
        KnownOids.Add(CatalogNodes.CatalogEntry56);
        KnownOids.Add(CatalogNodes.CatalogEntry57);
        KnownOids.Add(CatalogNodes.CatalogEntry58);
        KnownOids.Add(CatalogNodes.CatalogEntry59);
        KnownOids.Add(CatalogNodes.CatalogEntry60);
        KnownOids.Add(CatalogNodes.CatalogEntry61);
        KnownOids.Add(ConstantsC.Entry536);
        KnownOids.Add(ConstantsC.Entry540);
        KnownOids.Add(ConstantsC.Entry541);
        KnownOids.Add(ConstantsC.Entry542);
        KnownOids.Add(ConstantsC.Entry543);
        KnownOids.Add(TypeGroupE.Entry340);
        KnownOids.Add(TypeGroupE.Entry341);
        KnownOids.Add(TypeGroupE.Entry342);
        KnownOids.Add(TypeGroupE.Entry343);
        KnownOids.Add(TypeGroupE.Entry344);
        KnownOids.Add(CatalogNodes.CatalogEntry62);
        KnownOids.Add(CatalogNodes.CatalogEntry63);
        KnownOids.Add(CatalogNodes.CatalogEntry64);
        KnownOids.Add(CatalogNodes.CatalogEntry65);
        KnownOids.Add(TypeGroupE.Entry346);
        KnownOids.Add(TypeGroupE.Entry347);
        KnownOids.Add(TypeGroupE.Entry348);
        KnownOids.Add(TypeGroupE.Entry349);
        KnownOids.Add(ConstantsE.Entry183);
        KnownOids.Add(ConstantsE.Entry184);
        KnownOids.Add(ConstantsF.Entry199);
        KnownOids.Add(ConstantsF.Entry200);
        KnownOids.Add(IdentifierSetB.Entry393);
        KnownOids.Add(IdentifierSetB.Entry391);
        KnownOids.Add(NodeDefinitions.ThirdChild);
        KnownOids.Add(NodeDefinitions.FourthChild);
        KnownOids.Add(Resources2.Entry477);
        KnownOids.Add(Resources2.Entry478);
        KnownOids.Add(Resources2.Entry479);
        KnownOids.Add(Resources2.Entry480);

        // Several sources may share a target, but each source may appear only once, since Add
        // throws on a repeated key.
        OidMappings.Add(CatalogNodes.CatalogEntry77, CatalogNodes.CatalogEntry2);
        OidMappings.Add(CatalogNodes.CatalogEntry76, CatalogNodes.CatalogEntry2);
        OidMappings.Add(CatalogNodes.CatalogEntry79, CatalogNodes.CatalogEntry4);
        OidMappings.Add(CatalogNodes.CatalogEntry78, CatalogNodes.CatalogEntry4);
        OidMappings.Add(CatalogNodes.CatalogEntry81, CatalogNodes.CatalogEntry4);
        OidMappings.Add(CatalogNodes.CatalogEntry80, CatalogNodes.CatalogEntry4);
        OidMappings.Add(CatalogNodes.CatalogEntry83, CatalogNodes.CatalogEntry12);
        OidMappings.Add(CatalogNodes.CatalogEntry82, CatalogNodes.CatalogEntry12);
        OidMappings.Add(CatalogNodes.CatalogEntry85, CatalogNodes.CatalogEntry13);
        OidMappings.Add(CatalogNodes.CatalogEntry84, CatalogNodes.CatalogEntry13);
        OidMappings.Add(CatalogNodes.CatalogEntry87, CatalogNodes.CatalogEntry13);
        OidMappings.Add(CatalogNodes.CatalogEntry86, CatalogNodes.CatalogEntry13);
    }

    /// <summary>
    /// Gives an identifier its name and its second name. A later registration of the same
    /// identifier replaces the earlier one.
    /// </summary>
    private static void Register(DataNode node, string name, string secondName)
    {
        // Indexer assignment is what lets a repeated node overwrite its entry instead of throwing;
        // each call writes both tables.
        Names[node] = name;
        SecondaryNames[node] = secondName;
    }
}
