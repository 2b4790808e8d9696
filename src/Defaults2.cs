/*
 * Builds three digest lookup tables once, in the static constructor. One maps a node to a digest
 * node, one maps a digest name to its node, and one maps a digest node to a ProviderWrapper with
 * or without NULL parameters. The fixed entries go in first, followed by those reported by each
 * registered Sink and ExternalDescriptor that supplies a digest node. Most targets of DigestOids
 * also have a Providers entry, so the two tables chain from a node to its digest node and then to
 * that node's wrapper.
 */
using System;
using System.Collections.Generic;

internal sealed partial class Defaults2 : Logger
{
    /// <summary>
    /// Created at the start of the static constructor, while the three dictionaries below are still
    /// null, because their assignments follow it.
    /// </summary>
    public static readonly Defaults2 Default;
    /// <summary>
    /// Many keys share one value; for example, seven keys map to ConstantsA.Oid09. Keys must be
    /// unique under DataNode equality, because Dictionary.Add throws on a repeat, and a throw here
    /// fails the static initialization for every later use of the type.
    /// </summary>
    private static readonly Dictionary<DataNode, DataNode> DigestOids;
    /// <summary>
    /// Several names can lead to the same digest node.
    /// </summary>
    private static readonly Dictionary<string, DataNode> DigestNames;
    /// <summary>
    /// Filled by Register inside the static constructor.
    /// </summary>
    private static readonly Dictionary<DataNode, ProviderWrapper> Providers;

    static Defaults2()
    {
        Default = new Defaults2();
        DigestOids = new Dictionary<DataNode, DataNode>();
        // OrdinalIgnoreCase compares character codes while ignoring letter case, so two names that
        // differ only in case collide on Add.
        DigestNames = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
        Providers = new Dictionary<DataNode, ProviderWrapper>();

        // Worked chain: ConstantsA.Oid01 maps to ConstantTypes.Oid34, and Oid34 is registered
        // below with NULL parameters.
        DigestOids.Add(ConstantsA.Oid03, ConstantTypes.Oid34);
        DigestOids.Add(ConstantsA.Oid01, ConstantTypes.Oid34);
        DigestOids.Add(ConstantsA.Oid02, ConstantTypes.Oid35);
        DigestOids.Add(ConstantsA.Oid11, ConstantsA.Oid09);
        DigestOids.Add(ConstantTypes.Oid13, CatalogNodes.CatalogEntry05);
        DigestOids.Add(ConstantTypes.Oid10, CatalogNodes.CatalogEntry02);
        DigestOids.Add(ConstantTypes.Oid11, CatalogNodes.CatalogEntry03);
        DigestOids.Add(ConstantTypes.Oid12, CatalogNodes.CatalogEntry04);
        DigestOids.Add(ConstantTypes.Oid14, CatalogNodes.CatalogEntry06);
        DigestOids.Add(ConstantTypes.Oid15, CatalogNodes.CatalogEntry07);
        // ConstantTypes.Oid01 to Oid03 map, in order, to Oid33 to Oid35.
        DigestOids.Add(ConstantTypes.Oid01, ConstantTypes.Oid33);
        DigestOids.Add(ConstantTypes.Oid02, ConstantTypes.Oid34);
        DigestOids.Add(ConstantTypes.Oid03, ConstantTypes.Oid35);
        DigestOids.Add(ConstantTypes.Oid04, ConstantsA.Oid09);
        DigestOids.Add(ConstantsC.OidNode48, ConstantsA.Oid09);
        DigestOids.Add(ConstantsA.Oid10, ConstantsA.Oid09);
        // CatalogEntry54 to 57 map to CatalogEntry05, 02, 03 and 04, and CatalogEntry58 to 61 map
        // to CatalogEntry08 to 11.
        DigestOids.Add(CatalogNodes.CatalogEntry54, CatalogNodes.CatalogEntry05);
        DigestOids.Add(CatalogNodes.CatalogEntry55, CatalogNodes.CatalogEntry02);
        DigestOids.Add(CatalogNodes.CatalogEntry56, CatalogNodes.CatalogEntry03);
        DigestOids.Add(CatalogNodes.CatalogEntry57, CatalogNodes.CatalogEntry04);
        DigestOids.Add(CatalogNodes.CatalogEntry58, CatalogNodes.CatalogEntry08);
        DigestOids.Add(CatalogNodes.CatalogEntry59, CatalogNodes.CatalogEntry09);
        DigestOids.Add(CatalogNodes.CatalogEntry60, CatalogNodes.CatalogEntry10);
        DigestOids.Add(CatalogNodes.CatalogEntry61, CatalogNodes.CatalogEntry11);
        // The ConstantsC, TypeGroupE and ObjectIdentifiers3 runs share one pattern: the first key
        // maps to ConstantsA.Oid09 and the next four map to CatalogEntry05, 02, 03 and 04.
        DigestOids.Add(ConstantsC.OidNode09, ConstantsA.Oid09);
        DigestOids.Add(ConstantsC.OidNode13, CatalogNodes.CatalogEntry05);
        DigestOids.Add(ConstantsC.OidNode14, CatalogNodes.CatalogEntry02);
        DigestOids.Add(ConstantsC.OidNode15, CatalogNodes.CatalogEntry03);
        DigestOids.Add(ConstantsC.OidNode16, CatalogNodes.CatalogEntry04);
        DigestOids.Add(CatalogNodes.CatalogEntry62, CatalogNodes.CatalogEntry08);
        DigestOids.Add(CatalogNodes.CatalogEntry63, CatalogNodes.CatalogEntry09);
        DigestOids.Add(CatalogNodes.CatalogEntry64, CatalogNodes.CatalogEntry10);
        DigestOids.Add(CatalogNodes.CatalogEntry65, CatalogNodes.CatalogEntry11);
        DigestOids.Add(TypeGroupE.Oid01, ConstantsA.Oid09);
        DigestOids.Add(TypeGroupE.Oid02, CatalogNodes.CatalogEntry05);
        DigestOids.Add(TypeGroupE.Oid03, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TypeGroupE.Oid04, CatalogNodes.CatalogEntry03);
        DigestOids.Add(TypeGroupE.Oid05, CatalogNodes.CatalogEntry04);
        DigestOids.Add(TypeGroupE.Oid06, ConstantsH.Oid01);
        DigestOids.Add(TypeGroupE.Oid07, CatalogNodes.CatalogEntry08);
        DigestOids.Add(TypeGroupE.Oid08, CatalogNodes.CatalogEntry09);
        DigestOids.Add(TypeGroupE.Oid09, CatalogNodes.CatalogEntry10);
        DigestOids.Add(TypeGroupE.Oid10, CatalogNodes.CatalogEntry11);
        DigestOids.Add(ObjectIdentifiers3.SecondaryA, ConstantsA.Oid09);
        DigestOids.Add(ObjectIdentifiers3.SecondaryB, CatalogNodes.CatalogEntry05);
        DigestOids.Add(ObjectIdentifiers3.SecondaryC, CatalogNodes.CatalogEntry02);
        DigestOids.Add(ObjectIdentifiers3.SecondaryD, CatalogNodes.CatalogEntry03);
        DigestOids.Add(ObjectIdentifiers3.SecondaryE, CatalogNodes.CatalogEntry04);
        DigestOids.Add(CatalogNodes.CatalogEntry66, CatalogNodes.CatalogEntry08);
        DigestOids.Add(CatalogNodes.CatalogEntry67, CatalogNodes.CatalogEntry09);
        DigestOids.Add(CatalogNodes.CatalogEntry68, CatalogNodes.CatalogEntry10);
        DigestOids.Add(CatalogNodes.CatalogEntry69, CatalogNodes.CatalogEntry11);
        // The ConstantsH keys map onto ConstantsH nodes: Oid07 to Oid02, Oid06 to Oid01, and Oid08
        // to Oid03.
        DigestOids.Add(ConstantsH.Oid07, ConstantsH.Oid02);
        DigestOids.Add(ConstantsH.Oid06, ConstantsH.Oid01);
        DigestOids.Add(ConstantsH.Oid08, ConstantsH.Oid03);
        // Both ConstantsE keys share ConstantsE.Oid01, while ConstantsF maps GroupG to GroupA and
        // GroupH to GroupB.
        DigestOids.Add(ConstantsE.Oid14, ConstantsE.Oid01);
        DigestOids.Add(ConstantsE.Oid15, ConstantsE.Oid01);
        DigestOids.Add(ConstantsF.GroupG, ConstantsF.GroupA);
        DigestOids.Add(ConstantsF.GroupH, ConstantsF.GroupB);
        // Every TreeNodes key maps to one of four nodes: CatalogEntry02, 04, 11 or 13.
        DigestOids.Add(TreeNodes.TreeNode022, CatalogNodes.CatalogEntry11);
        DigestOids.Add(TreeNodes.TreeNode021, CatalogNodes.CatalogEntry04);
        DigestOids.Add(TreeNodes.TreeNode062, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode063, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode064, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode065, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode068, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode069, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode070, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode071, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode074, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode075, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode076, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode077, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode080, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode081, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode082, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode083, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode086, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode087, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode088, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode089, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode092, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode093, CatalogNodes.CatalogEntry02);
        DigestOids.Add(TreeNodes.TreeNode094, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode095, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode132, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode133, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode136, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode128, CatalogNodes.CatalogEntry13);
        DigestOids.Add(TreeNodes.TreeNode129, CatalogNodes.CatalogEntry04);
        DigestOids.Add(TreeNodes.TreeNode131, CatalogNodes.CatalogEntry11);
        DigestOids.Add(TreeNodes.TreeNode130, CatalogNodes.CatalogEntry13);
        DigestOids.Add(Profile2.GroupKeyD, CatalogNodes.CatalogEntry02);
        // GroupKeyZ is a target here and also has a name entry, but it is not among the nodes
        // passed to Register, so this constructor gives it no Providers entry.
        DigestOids.Add(Profile2.GroupKeyB, Profile2.GroupKeyZ);
        DigestOids.Add(Resources2.GroupFChild2A, CatalogNodes.CatalogEntry12);
        DigestOids.Add(Resources2.GroupFChild2B, CatalogNodes.CatalogEntry13);
        DigestOids.Add(Resources2.GroupFChild2C, CatalogNodes.CatalogEntry12);
        DigestOids.Add(Resources2.GroupFChild2D, CatalogNodes.CatalogEntry13);
        DigestOids.Add(NodeDefinitions.ThirdChild, CatalogNodes.CatalogEntry04);
        DigestOids.Add(ConstantTypes.Oid82, CatalogNodes.CatalogEntry02);

        // For example, six names map to CatalogEntry06 and six map to CatalogEntry07.
        DigestNames.Add(StringTable.Get(2071118013), ConstantsA.Oid09);
        DigestNames.Add(StringTable.Get(2071117993), CatalogNodes.CatalogEntry05);
        DigestNames.Add(StringTable.Get(2071117915), CatalogNodes.CatalogEntry02);
        DigestNames.Add(StringTable.Get(2071117909), CatalogNodes.CatalogEntry03);
        DigestNames.Add(StringTable.Get(2071117895), CatalogNodes.CatalogEntry04);
        DigestNames.Add(StringTable.Get(2071057565), CatalogNodes.CatalogEntry06);
        DigestNames.Add(StringTable.Get(2071042939), CatalogNodes.CatalogEntry06);
        DigestNames.Add(StringTable.Get(2071057539), CatalogNodes.CatalogEntry06);
        DigestNames.Add(StringTable.Get(2071057590), CatalogNodes.CatalogEntry07);
        DigestNames.Add(StringTable.Get(2071042921), CatalogNodes.CatalogEntry07);
        DigestNames.Add(StringTable.Get(2071057572), CatalogNodes.CatalogEntry07);
        DigestNames.Add(StringTable.Get(2071106193), ConstantsA.Oid09);
        DigestNames.Add(StringTable.Get(2071106125), CatalogNodes.CatalogEntry05);
        DigestNames.Add(StringTable.Get(2071106218), CatalogNodes.CatalogEntry02);
        DigestNames.Add(StringTable.Get(2071106215), CatalogNodes.CatalogEntry03);
        DigestNames.Add(StringTable.Get(2071106128), CatalogNodes.CatalogEntry04);
        DigestNames.Add(StringTable.Get(2071057483), CatalogNodes.CatalogEntry06);
        DigestNames.Add(StringTable.Get(2071057528), CatalogNodes.CatalogEntry06);
        DigestNames.Add(StringTable.Get(2071118813), CatalogNodes.CatalogEntry06);
        DigestNames.Add(StringTable.Get(2071057513), CatalogNodes.CatalogEntry07);
        DigestNames.Add(StringTable.Get(2071057438), CatalogNodes.CatalogEntry07);
        DigestNames.Add(StringTable.Get(2071118787), CatalogNodes.CatalogEntry07);
        DigestNames.Add(StringTable.Get(2071106059), CatalogNodes.CatalogEntry08);
        DigestNames.Add(StringTable.Get(2071106174), CatalogNodes.CatalogEntry09);
        DigestNames.Add(StringTable.Get(2071106153), CatalogNodes.CatalogEntry10);
        DigestNames.Add(StringTable.Get(2071106072), CatalogNodes.CatalogEntry11);
        DigestNames.Add(StringTable.Get(2071118341), CatalogNodes.CatalogEntry12);
        DigestNames.Add(StringTable.Get(2071118388), CatalogNodes.CatalogEntry13);
        DigestNames.Add(StringTable.Get(2071057423), CatalogNodes.CatalogEntry12);
        DigestNames.Add(StringTable.Get(2071057471), CatalogNodes.CatalogEntry13);
        DigestNames.Add(StringTable.Get(2071118771), ConstantsE.Oid01);
        DigestNames.Add(StringTable.Get(2071118658), ConstantsF.GroupA);
        DigestNames.Add(StringTable.Get(2071118608), ConstantsF.GroupB);
        DigestNames.Add(StringTable.Get(2071106236), ConstantTypes.Oid33);
        DigestNames.Add(StringTable.Get(2071118375), ConstantTypes.Oid34);
        DigestNames.Add(StringTable.Get(2071106203), ConstantTypes.Oid35);
        DigestNames.Add(StringTable.Get(2071118818), ConstantsH.Oid02);
        DigestNames.Add(StringTable.Get(2071106188), ConstantsH.Oid01);
        DigestNames.Add(StringTable.Get(2071118738), ConstantsH.Oid03);
        DigestNames.Add(StringTable.Get(2071118044), Profile2.GroupKeyZ);

        // Twenty-two nodes are registered. Eight of them carry NULL parameters: ConstantsA.Oid09,
        // ConstantsE.Oid01, ConstantTypes.Oid33 to Oid35 and ConstantsH.Oid01 to Oid03. The other
        // fourteen carry none.
        Register(ConstantsA.Oid09, true);
        Register(CatalogNodes.CatalogEntry05, false);
        Register(CatalogNodes.CatalogEntry02, false);
        Register(CatalogNodes.CatalogEntry03, false);
        Register(CatalogNodes.CatalogEntry04, false);
        Register(CatalogNodes.CatalogEntry06, false);
        Register(CatalogNodes.CatalogEntry07, false);
        Register(CatalogNodes.CatalogEntry08, false);
        Register(CatalogNodes.CatalogEntry09, false);
        Register(CatalogNodes.CatalogEntry10, false);
        Register(CatalogNodes.CatalogEntry11, false);
        Register(CatalogNodes.CatalogEntry12, false);
        Register(CatalogNodes.CatalogEntry13, false);
        Register(ConstantsE.Oid01, true);
        Register(ConstantsF.GroupA, false);
        Register(ConstantsF.GroupB, false);
        Register(ConstantTypes.Oid33, true);
        Register(ConstantTypes.Oid34, true);
        Register(ConstantTypes.Oid35, true);
        Register(ConstantsH.Oid02, true);
        Register(ConstantsH.Oid01, true);
        Register(ConstantsH.Oid03, true);

        // Runs after the fixed entries, so a sink whose OID is already a key makes Add throw and
        // fails the whole static initialization. Reading Sink.Registered first runs Sink's own
        // static initialization if it has not run yet.
        foreach (Sink sink in Sink.Registered.Values)
        {
            DataNode digestOid = sink.GetDigestOid();
            // A sink without a digest node is skipped instead of being stored with a null value.
            if (digestOid != null)
            {
                DigestOids.Add(sink.GetOid(), digestOid);
            }
        }

        // The same rule applies to external descriptors, whose keys must also differ from the sink
        // keys added just before.
        foreach (ExternalDescriptor descriptor in ExternalDescriptor.Registered.Values)
        {
            DataNode digestOid = descriptor.GetDigestOid();
            if (digestOid != null)
            {
                DigestOids.Add(descriptor.GetOid(), digestOid);
            }
        }
    }

    /// <summary>
    /// Keeps the algorithm identifier for a digest node, with NULL parameters where asked.
    /// </summary>
    private static void Register(DataNode node, bool withNullParameters)
    {
        // Add throws when a node is registered twice. The flag chooses between NullValues.Instance
        // and null for the parameters.
        Providers.Add(node, new ProviderWrapper(node, withNullParameters ? NullValues.Instance : null));
    }
}
