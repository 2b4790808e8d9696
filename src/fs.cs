using System;
using System.Collections.Generic;

internal sealed partial class RemapRegistry : RegistryBase
{
	public static readonly RemapRegistry Instance;

	private static readonly Dictionary<string, DataNode> nameToNode;

	private static readonly HashSet<DataNode> primaryNodes;

	private static readonly Dictionary<string, AdapterBase> nameToAdapter;

	private static readonly HashSet<DataNode> secondaryNodes;

	private static readonly Dictionary<DataNode, DataNode> nodeMappings;

	/// <summary>
	/// Name lookups ignore case, so two names that differ only in case share one entry. The order
	/// of the calls below matters where a later registration covers a name or node already set.
	/// </summary>
	static RemapRegistry()
	{
		Instance = new RemapRegistry();
		nameToNode = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
		primaryNodes = new HashSet<DataNode>();
		nameToAdapter = new Dictionary<string, AdapterBase>(StringComparer.OrdinalIgnoreCase);
		secondaryNodes = new HashSet<DataNode>();
		nodeMappings = new Dictionary<DataNode, DataNode>();
		// Several names can map to the same node below; these are aliases of one identifier.
		Register(StringTable.Get(2071057683), ErrorCodes.Code14);
		Register(StringTable.Get(2071048643), ConstantTypes.Type17);
		Register(StringTable.Get(2071048686), ConstantTypes.Type17);
		Register(StringTable.Get(2071048607), ConstantTypes.Type19);
		Register(StringTable.Get(2071048634), ConstantTypes.Type19);
		Register(StringTable.Get(2071048619), ConstantTypes.Type20);
		Register(StringTable.Get(2071048535), ConstantTypes.Type20);
		Register(StringTable.Get(2071048560), ConstantTypes.Type20);
		Register(StringTable.Get(2071048550), ConstantTypes.Type20);
		Register(StringTable.Get(2071048469), ConstantTypes.Type29);
		Register(StringTable.Get(2071048503), ConstantTypes.Type29);
		Register(StringTable.Get(2071051990), ConstantTypes.Type29);
		Register(StringTable.Get(2071052026), ConstantTypes.Type29);
		Register(StringTable.Get(2071052015), ConstantTypes.Type26);
		Register(StringTable.Get(2071051913), ConstantTypes.Type26);
		Register(StringTable.Get(2071051944), ConstantTypes.Type26);
		Register(StringTable.Get(2071051868), ConstantTypes.Type26);
		Register(StringTable.Get(2071051841), ConstantTypes.Type27);
		Register(StringTable.Get(2071051875), ConstantTypes.Type27);
		Register(StringTable.Get(2071051778), ConstantTypes.Type27);
		Register(StringTable.Get(2071051830), ConstantTypes.Type27);
		Register(StringTable.Get(2071052251), ConstantTypes.Type28);
		Register(StringTable.Get(2071052229), ConstantTypes.Type28);
		Register(StringTable.Get(2071052260), ConstantTypes.Type28);
		Register(StringTable.Get(2071052168), ConstantTypes.Type28);
		Register(StringTable.Get(2071052221), ConstantTypes.Type30);
		Register(StringTable.Get(2071052112), ConstantTypes.Type30);
		Register(StringTable.Get(2071052148), ConstantTypes.Type30);
		Register(StringTable.Get(2071052061), ConstantTypes.Type30);
		Register(StringTable.Get(2071052091), ConstantTypes.Type31);
		Register(StringTable.Get(2071051486), ConstantTypes.Type31);
		Register(StringTable.Get(2071051506), ConstantTypes.Type31);
		Register(StringTable.Get(2071051419), ConstantTypes.Type31);
		Register(StringTable.Get(2071051753), ConstantTypes.Type25);
		Register(StringTable.Get(2071051670), ConstantTypes.Type25);
		Register(StringTable.Get(2071051709), ConstantTypes.Type25);
		Register(StringTable.Get(2071051608), ConstantTypes.Type25);
		Register(StringTable.Get(2071051591), ConstantTypes.Type25);
		Register(StringTable.Get(2071057667), ConstantTypes.Type25);
		Register(StringTable.Get(2071057708), ConstantTypes.Type25);
		Register(StringTable.Get(2071057097), ConstantTypes.Type25);
		Register(StringTable.Get(2071057130), ConstantTypes.Type25);
		Register(StringTable.Get(2071051618), ConstantsH.Value16);
		Register(StringTable.Get(2071051523), ConstantsH.Value16);
		Register(StringTable.Get(2071051562), ConstantsH.Value17);
		Register(StringTable.Get(2071050955), ConstantsH.Value17);
		Register(StringTable.Get(2071050994), ConstantsH.Value18);
		Register(StringTable.Get(2071050899), ConstantsH.Value18);
		Register(StringTable.Get(2071050938), ConstantsC.Value55);
		Register(StringTable.Get(2071057047), ConstantsC.Value55);
		Register(StringTable.Get(2071050920), ConstantsC.Value55);
		Register(StringTable.Get(2071050846), CatalogNodes.CatalogEntry54);
		Register(StringTable.Get(2071050818), CatalogNodes.CatalogEntry55);
		Register(StringTable.Get(2071050870), CatalogNodes.CatalogEntry56);
		Register(StringTable.Get(2071050778), CatalogNodes.CatalogEntry57);
		Register(StringTable.Get(2071050497), CatalogNodes.CatalogEntry58);
		Register(StringTable.Get(2071050539), CatalogNodes.CatalogEntry59);
		Register(StringTable.Get(2071037661), CatalogNodes.CatalogEntry60);
		Register(StringTable.Get(2071037639), CatalogNodes.CatalogEntry61);
		Register(StringTable.Get(2071050766), ConstantsC.Value16);
		Register(StringTable.Get(2071050802), ConstantsC.Value16);
		Register(StringTable.Get(2071050790), ConstantsC.Value20);
		Register(StringTable.Get(2071051208), ConstantsC.Value21);
		Register(StringTable.Get(2071051250), ConstantsC.Value22);
		Register(StringTable.Get(2071051236), ConstantsC.Value23);
		Register(StringTable.Get(2071037673), CatalogNodes.CatalogEntry62);
		Register(StringTable.Get(2071037585), CatalogNodes.CatalogEntry63);
		Register(StringTable.Get(2071037625), CatalogNodes.CatalogEntry64);
		Register(StringTable.Get(2071037601), CatalogNodes.CatalogEntry65);
		Register(StringTable.Get(2071051265), CatalogNodes.CatalogEntry66);
		Register(StringTable.Get(2071051307), CatalogNodes.CatalogEntry67);
		Register(StringTable.Get(2071051741), CatalogNodes.CatalogEntry68);
		Register(StringTable.Get(2071051719), CatalogNodes.CatalogEntry69);
		Register(StringTable.Get(2071051393), CatalogNodes.CatalogEntry66);
		Register(StringTable.Get(2071051425), CatalogNodes.CatalogEntry67);
		Register(StringTable.Get(2071051329), CatalogNodes.CatalogEntry68);
		Register(StringTable.Get(2071051361), CatalogNodes.CatalogEntry69);
		Register(StringTable.Get(2071051047), ConstantsE.Value27);
		Register(StringTable.Get(2071050434), ConstantsE.Value27);
		Register(StringTable.Get(2071050476), ConstantsE.Value28);
		Register(StringTable.Get(2071050377), ConstantsE.Value28);
		Register(StringTable.Get(2071050415), ConstantsE.Value28);
		Register(StringTable.Get(2071057082), ConstantsF.Value17);
		Register(StringTable.Get(2071056988), ConstantsF.Value18);
		Register(StringTable.Get(2071057014), ConstantsF.Value17);
		Register(StringTable.Get(2071056906), ConstantsF.Value18);
		Register(StringTable.Get(2071050337), ConstantsF.Value17);
		Register(StringTable.Get(2071050698), ConstantsF.Value18);
		Register(StringTable.Get(2071056942), ConstantsF.Value17);
		Register(StringTable.Get(2071057403), ConstantsF.Value18);
		Register(StringTable.Get(2071050319), ConstantsF.Value17);
		Register(StringTable.Get(2071050288), ConstantsF.Value18);
		Register(StringTable.Get(2071057300), SchemeIds.Id6);
		Register(StringTable.Get(2071057340), SchemeIds.Id7);
		Register(StringTable.Get(2071057242), SchemeIds.Id8);
		Register(StringTable.Get(2071057216), SchemeIds.Id9);
		Register(StringTable.Get(2071057262), SchemeIds.Id10);
		Register(StringTable.Get(2071057172), TreeNodes.TreeNode022);
		Register(StringTable.Get(2071057201), TreeNodes.TreeNode021);
		Register(StringTable.Get(2071056604), TypeGroupE.Member2);
		Register(StringTable.Get(2071056634), TypeGroupE.Member3);
		Register(StringTable.Get(2071056614), TypeGroupE.Member4);
		Register(StringTable.Get(2071056514), TypeGroupE.Member5);
		Register(StringTable.Get(2071056558), TypeGroupE.Member6);
		Register(StringTable.Get(2071056458), TypeGroupE.Member7);
		Register(StringTable.Get(2071037513), TypeGroupE.Member8);
		Register(StringTable.Get(2071037547), TypeGroupE.Member9);
		Register(StringTable.Get(2071037461), TypeGroupE.Member10);
		Register(StringTable.Get(2071037495), TypeGroupE.Member11);
		Register(StringTable.Get(2071050725), Resources2.Entry9);
		Register(StringTable.Get(2071050626), Resources2.Entry10);
		Register(StringTable.Get(2071050667), Resources2.Entry9);
		Register(StringTable.Get(2071050580), Resources2.Entry10);
		Register(StringTable.Get(2071050609), Resources2.Entry11);
		Register(StringTable.Get(2071050521), Resources2.Entry12);
		Register(StringTable.Get(2071037905), ExtraIds.Id29);
		Register(StringTable.Get(2071037893), ExtraIds.Id27);
		Register(StringTable.Get(2071056501), TreeNodes.TreeNode024);
		Register(StringTable.Get(2071056414), TreeNodes.TreeNode025);
		Register(StringTable.Get(2071056387), TreeNodes.TreeNode032);
		Register(StringTable.Get(2071056426), TreeNodes.TreeNode033);
		Register(StringTable.Get(2071056861), TreeNodes.TreeNode035);
		Register(StringTable.Get(2071056836), TreeNodes.TreeNode036);
		Register(StringTable.Get(2071056879), TreeNodes.TreeNode043);
		Register(StringTable.Get(2071056788), TreeNodes.TreeNode044);
		Register(StringTable.Get(2071056829), TreeNodes.TreeNode024);
		Register(StringTable.Get(2071056729), TreeNodes.TreeNode025);
		Register(StringTable.Get(2071056709), TreeNodes.TreeNode032);
		Register(StringTable.Get(2071056741), TreeNodes.TreeNode033);
		Register(StringTable.Get(2071056645), TreeNodes.TreeNode035);
		Register(StringTable.Get(2071056679), TreeNodes.TreeNode036);
		Register(StringTable.Get(2071060161), TreeNodes.TreeNode043);
		Register(StringTable.Get(2071060199), TreeNodes.TreeNode044);
		Register(StringTable.Get(2071060101), ConstantTypes.Type98);
		Register(StringTable.Get(2071060147), StructureTypes.Type22);
		Register(StringTable.Get(2071060142), TreeNodes.TreeNode028);
		Register(StringTable.Get(2071060060), TreeNodes.TreeNode029);
		Register(StringTable.Get(2071060034), TreeNodes.TreeNode030);
		Register(StringTable.Get(2071060086), TreeNodes.TreeNode031);
		Register(StringTable.Get(2071059994), StructureTypes.Type23);
		Register(StringTable.Get(2071059991), TreeNodes.TreeNode039);
		Register(StringTable.Get(2071060027), TreeNodes.TreeNode040);
		Register(StringTable.Get(2071060015), TreeNodes.TreeNode041);
		Register(StringTable.Get(2071060433), TreeNodes.TreeNode042);
		Register(StringTable.Get(2071060475), TreeNodes.TreeNode061);
		Register(StringTable.Get(2071060458), TreeNodes.TreeNode061);
		Register(StringTable.Get(2071060376), TreeNodes.TreeNode144);
		Register(StringTable.Get(2071060361), TreeNodes.TreeNode145);
		Register(StringTable.Get(2071060414), TreeNodes.TreeNode146);
		Register(StringTable.Get(2071060399), TreeNodes.TreeNode147);
		Register(StringTable.Get(2071060304), TreeNodes.TreeNode148);
		Register(StringTable.Get(2071060293), TreeNodes.TreeNode149);
		Register(StringTable.Get(2071060334), TreeNodes.TreeNode133);
		Register(StringTable.Get(2071060255), TreeNodes.TreeNode136);
		Register(StringTable.Get(2071060237), TreeNodes.TreeNode128);
		Register(StringTable.Get(2071060286), TreeNodes.TreeNode129);
		Register(StringTable.Get(2071060257), TreeNodes.TreeNode131);
		Register(StringTable.Get(2071059662), TreeNodes.TreeNode130);
		// Nodes in this set are treated apart from the secondary set filled next. A node is
		// expected to belong to at most one of the two.
		primaryNodes.Add(ConstantsC.Value55);
		primaryNodes.Add(CatalogNodes.CatalogEntry54);
		primaryNodes.Add(CatalogNodes.CatalogEntry55);
		primaryNodes.Add(CatalogNodes.CatalogEntry56);
		primaryNodes.Add(CatalogNodes.CatalogEntry57);
		primaryNodes.Add(CatalogNodes.CatalogEntry58);
		primaryNodes.Add(CatalogNodes.CatalogEntry59);
		primaryNodes.Add(CatalogNodes.CatalogEntry60);
		primaryNodes.Add(CatalogNodes.CatalogEntry61);
		primaryNodes.Add(ConstantsC.Value16);
		primaryNodes.Add(ConstantsA.Value11);
		primaryNodes.Add(ConstantsC.Value20);
		primaryNodes.Add(ConstantsC.Value21);
		primaryNodes.Add(ConstantsC.Value22);
		primaryNodes.Add(ConstantsC.Value23);
		primaryNodes.Add(CatalogNodes.CatalogEntry62);
		primaryNodes.Add(CatalogNodes.CatalogEntry63);
		primaryNodes.Add(CatalogNodes.CatalogEntry64);
		primaryNodes.Add(CatalogNodes.CatalogEntry65);
		primaryNodes.Add(TypeGroupE.Member2);
		primaryNodes.Add(TypeGroupE.Member3);
		primaryNodes.Add(TypeGroupE.Member4);
		primaryNodes.Add(TypeGroupE.Member5);
		primaryNodes.Add(TypeGroupE.Member6);
		primaryNodes.Add(TypeGroupE.Member8);
		primaryNodes.Add(TypeGroupE.Member9);
		primaryNodes.Add(TypeGroupE.Member10);
		primaryNodes.Add(TypeGroupE.Member11);
		primaryNodes.Add(ConstantsE.Value27);
		primaryNodes.Add(ConstantsE.Value28);
		primaryNodes.Add(ConstantsF.Value17);
		primaryNodes.Add(ConstantsF.Value18);
		primaryNodes.Add(TreeNodes.TreeNode021);
		primaryNodes.Add(TreeNodes.TreeNode022);
		primaryNodes.Add(TreeNodes.TreeNode061);
		primaryNodes.Add(TreeNodes.TreeNode062);
		primaryNodes.Add(TreeNodes.TreeNode063);
		primaryNodes.Add(TreeNodes.TreeNode064);
		primaryNodes.Add(TreeNodes.TreeNode065);
		primaryNodes.Add(TreeNodes.TreeNode066);
		primaryNodes.Add(TreeNodes.TreeNode067);
		primaryNodes.Add(TreeNodes.TreeNode068);
		primaryNodes.Add(TreeNodes.TreeNode069);
		primaryNodes.Add(TreeNodes.TreeNode070);
		primaryNodes.Add(TreeNodes.TreeNode071);
		primaryNodes.Add(TreeNodes.TreeNode072);
		primaryNodes.Add(TreeNodes.TreeNode073);
		primaryNodes.Add(TreeNodes.TreeNode074);
		primaryNodes.Add(TreeNodes.TreeNode075);
		primaryNodes.Add(TreeNodes.TreeNode076);
		primaryNodes.Add(TreeNodes.TreeNode077);
		primaryNodes.Add(TreeNodes.TreeNode078);
		primaryNodes.Add(TreeNodes.TreeNode079);
		primaryNodes.Add(TreeNodes.TreeNode143);
		primaryNodes.Add(TreeNodes.TreeNode144);
		primaryNodes.Add(TreeNodes.TreeNode145);
		primaryNodes.Add(TreeNodes.TreeNode146);
		primaryNodes.Add(TreeNodes.TreeNode147);
		primaryNodes.Add(TreeNodes.TreeNode148);
		primaryNodes.Add(TreeNodes.TreeNode149);
		primaryNodes.Add(TreeNodes.TreeNode132);
		primaryNodes.Add(TreeNodes.TreeNode133);
		primaryNodes.Add(TreeNodes.TreeNode136);
		primaryNodes.Add(TreeNodes.TreeNode128);
		primaryNodes.Add(TreeNodes.TreeNode129);
		primaryNodes.Add(TreeNodes.TreeNode131);
		primaryNodes.Add(TreeNodes.TreeNode130);
		primaryNodes.Add(TreeNodes.TreeNode024);
		primaryNodes.Add(TreeNodes.TreeNode025);
		primaryNodes.Add(TreeNodes.TreeNode032);
		primaryNodes.Add(TreeNodes.TreeNode033);
		primaryNodes.Add(TreeNodes.TreeNode035);
		primaryNodes.Add(TreeNodes.TreeNode036);
		primaryNodes.Add(TreeNodes.TreeNode043);
		primaryNodes.Add(TreeNodes.TreeNode044);
		primaryNodes.Add(TreeNodes.TreeNode028);
		primaryNodes.Add(TreeNodes.TreeNode029);
		primaryNodes.Add(TreeNodes.TreeNode030);
		primaryNodes.Add(TreeNodes.TreeNode031);
		primaryNodes.Add(TreeNodes.TreeNode039);
		primaryNodes.Add(TreeNodes.TreeNode040);
		primaryNodes.Add(TreeNodes.TreeNode041);
		primaryNodes.Add(TreeNodes.TreeNode042);
		primaryNodes.Add(OidConstants.PrimaryOid);
		primaryNodes.Add(OidConstants.SecondaryOid);
		primaryNodes.Add(StructureTypes.Type22);
		primaryNodes.Add(StructureTypes.Type23);
		primaryNodes.Add(TreeNodes.TreeNode059);
		primaryNodes.Add(TreeNodes.TreeNode060);
		primaryNodes.Add(ExtraIds.Id29);
		primaryNodes.Add(ExtraIds.Id27);
		primaryNodes.Add(Resources2.Entry9);
		primaryNodes.Add(Resources2.Entry10);
		primaryNodes.Add(Resources2.Entry11);
		primaryNodes.Add(Resources2.Entry12);
		secondaryNodes.Add(ConstantTypes.Type20);
		secondaryNodes.Add(ConstantTypes.Type29);
		secondaryNodes.Add(ConstantTypes.Type26);
		secondaryNodes.Add(ConstantTypes.Type27);
		secondaryNodes.Add(ConstantTypes.Type28);
		secondaryNodes.Add(ConstantTypes.Type30);
		secondaryNodes.Add(ConstantTypes.Type31);
		secondaryNodes.Add(ConstantsH.Value17);
		secondaryNodes.Add(ConstantsH.Value16);
		secondaryNodes.Add(ConstantsH.Value18);
		secondaryNodes.Add(CatalogNodes.CatalogEntry66);
		secondaryNodes.Add(CatalogNodes.CatalogEntry67);
		secondaryNodes.Add(CatalogNodes.CatalogEntry68);
		secondaryNodes.Add(CatalogNodes.CatalogEntry69);
		// Each wrapper binds a base node to a fixed output size in bytes: 20, 28, 32, 48 or 64.
		// The result is then registered under a name that was already mapped to a node above, so
		// that name also gets a sized adapter.
		ProviderWrapper provider1 = new ProviderWrapper(ConstantsA.Value10, (AdapterBase)NullValues.Default);
		Register(StringTable.Get(2071051753), (AdapterBase)Register(provider1, 20));
		ProviderWrapper provider2 = new ProviderWrapper(CatalogNodes.CatalogRoot04, (AdapterBase)NullValues.Default);
		Register(StringTable.Get(2071051670), (AdapterBase)Register(provider2, 28));
		ProviderWrapper provider3 = new ProviderWrapper(CatalogNodes.CatalogRoot01, (AdapterBase)NullValues.Default);
		Register(StringTable.Get(2071051709), (AdapterBase)Register(provider3, 32));
		ProviderWrapper provider4 = new ProviderWrapper(CatalogNodes.CatalogRoot02, (AdapterBase)NullValues.Default);
		Register(StringTable.Get(2071051608), (AdapterBase)Register(provider4, 48));
		ProviderWrapper provider5 = new ProviderWrapper(CatalogNodes.CatalogRoot03, (AdapterBase)NullValues.Default);
		Register(StringTable.Get(2071051591), (AdapterBase)Register(provider5, 64));
		ProviderWrapper provider6 = new ProviderWrapper(CatalogNodes.CatalogRoot07, (AdapterBase)NullValues.Default);
		Register(StringTable.Get(2071057667), (AdapterBase)Register(provider6, 28));
		ProviderWrapper provider7 = new ProviderWrapper(CatalogNodes.CatalogRoot08, (AdapterBase)NullValues.Default);
		Register(StringTable.Get(2071057708), (AdapterBase)Register(provider7, 32));
		ProviderWrapper provider8 = new ProviderWrapper(CatalogNodes.CatalogRoot09, (AdapterBase)NullValues.Default);
		Register(StringTable.Get(2071057097), (AdapterBase)Register(provider8, 48));
		ProviderWrapper provider9 = new ProviderWrapper(CatalogNodes.CatalogRoot10, (AdapterBase)NullValues.Default);
		Register(StringTable.Get(2071057130), (AdapterBase)Register(provider9, 64));
		// These calls pair a node with the node it maps to, which fills nodeMappings. Several
		// entries can share one target; for example, several nodes map to CatalogRoot01.
		Register(ConstantTypes.Type29, CatalogNodes.CatalogRoot04);
		Register(ConstantTypes.Type26, CatalogNodes.CatalogRoot01);
		Register(ConstantTypes.Type27, CatalogNodes.CatalogRoot02);
		Register(ConstantTypes.Type28, CatalogNodes.CatalogRoot03);
		Register(ConstantTypes.Type30, CatalogNodes.CatalogRoot05);
		Register(ConstantTypes.Type31, CatalogNodes.CatalogRoot06);
		Register(CatalogNodes.CatalogEntry66, CatalogNodes.CatalogRoot07);
		Register(CatalogNodes.CatalogEntry67, CatalogNodes.CatalogRoot08);
		Register(CatalogNodes.CatalogEntry68, CatalogNodes.CatalogRoot09);
		Register(CatalogNodes.CatalogEntry69, CatalogNodes.CatalogRoot10);
		Register(ConstantTypes.Type17, ConstantTypes.Type49);
		Register(ConstantTypes.Type18, ConstantTypes.Type50);
		Register(ConstantTypes.Type19, ConstantTypes.Type51);
		Register(ConstantTypes.Type20, ConstantsA.Value10);
		Register(ConstantsH.Value17, ConstantsH.Value12);
		Register(ConstantsH.Value16, ConstantsH.Value11);
		Register(ConstantsH.Value18, ConstantsH.Value13);
		Register(ConstantsE.Value27, ConstantsE.Value14);
		Register(ConstantsE.Value28, ConstantsE.Value14);
		Register(ConstantsF.Value17, ConstantsF.Value11);
		Register(ConstantsF.Value18, ConstantsF.Value12);
		Register(ConstantsC.Value55, ConstantsA.Value10);
		Register(ConstantsA.Value11, ConstantsA.Value10);
		Register(CatalogNodes.CatalogEntry54, CatalogNodes.CatalogRoot04);
		Register(CatalogNodes.CatalogEntry55, CatalogNodes.CatalogRoot01);
		Register(CatalogNodes.CatalogEntry56, CatalogNodes.CatalogRoot02);
		Register(CatalogNodes.CatalogEntry57, CatalogNodes.CatalogRoot03);
		Register(CatalogNodes.CatalogEntry58, CatalogNodes.CatalogRoot07);
		Register(CatalogNodes.CatalogEntry59, CatalogNodes.CatalogRoot08);
		Register(CatalogNodes.CatalogEntry60, CatalogNodes.CatalogRoot09);
		Register(CatalogNodes.CatalogEntry61, CatalogNodes.CatalogRoot10);
		Register(ConstantsC.Value16, ConstantsA.Value10);
		Register(ConstantsC.Value20, CatalogNodes.CatalogRoot04);
		Register(ConstantsC.Value21, CatalogNodes.CatalogRoot01);
		Register(ConstantsC.Value22, CatalogNodes.CatalogRoot02);
		Register(ConstantsC.Value23, CatalogNodes.CatalogRoot03);
		Register(CatalogNodes.CatalogEntry62, CatalogNodes.CatalogRoot07);
		Register(CatalogNodes.CatalogEntry63, CatalogNodes.CatalogRoot08);
		Register(CatalogNodes.CatalogEntry64, CatalogNodes.CatalogRoot09);
		Register(CatalogNodes.CatalogEntry65, CatalogNodes.CatalogRoot10);
		Register(TreeNodes.TreeNode062, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode063, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode064, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode065, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode068, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode069, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode070, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode071, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode074, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode075, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode076, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode077, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode080, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode081, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode082, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode083, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode086, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode087, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode088, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode089, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode092, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode093, CatalogNodes.CatalogRoot01);
		Register(TreeNodes.TreeNode094, CatalogNodes.CatalogRoot12);
		Register(TreeNodes.TreeNode095, CatalogNodes.CatalogRoot12);
		Register(ExtraIds.Id29, CatalogNodes.CatalogRoot01);
		Register(ExtraIds.Id27, ExtraIds.Id25);
		Register(Resources2.Entry9, CatalogNodes.CatalogRoot11);
		Register(Resources2.Entry10, CatalogNodes.CatalogRoot12);
		Register(Resources2.Entry11, CatalogNodes.CatalogRoot11);
		Register(Resources2.Entry12, CatalogNodes.CatalogRoot12);
		// The trailing true marks these registrations differently from the plain name-to-node
		// calls above.
		Register(StringTable.Get(2071129624), NodeDefinitions.ThirdChild, null, true);
		Register(StringTable.Get(2071037930), NodeDefinitions.FourthChild, null, true);
		// Sinks and schemes are registered last, so their entries follow every fixed registration
		// and depend on those registries being filled by this point.
		foreach (Sink sink in Sink.Registered.Values)
		{
			Register(sink.Name, sink.GetNode(), sink.GetAlias(), true);
		}
		foreach (Scheme scheme in Scheme.Registered.Values)
		{
			Register(scheme.Name, scheme.GetNode(), scheme.GetAlias(), true);
		}
	}
}
internal sealed class SourceResolver : IItem
{
	private readonly SourcePacket source;

	public SourceResolver(PacketReader reader)
	{
		PacketItem item = reader.ReadObject();
		if (item is SourcePacket sourcePacket)
		{
			source = sourcePacket;
			return;
		}
		// Any object other than a SourcePacket is rejected, and its text is added to the error
		// message.
		throw new System.IO.IOException(StringTable.Get(2071109146) + item);
	}
}
internal abstract class CipherKeyBank
{
	private readonly System.Security.Cryptography.SymmetricAlgorithm[] ciphers;

	public CipherKeyBank(byte[] password, byte[] salt)
	{
		// All five ciphers draw from a single deriver, so each gets a different key and IV in
		// turn. The order of the GetBytes calls decides which bytes go to which cipher, and
		// changing that order changes every key.
		KeyDeriver deriver = new KeyDeriver(password, salt, 1);
		System.Security.Cryptography.SymmetricAlgorithm[] array = new System.Security.Cryptography.SymmetricAlgorithm[5];
		for (int i = 0; i < 5; i++)
		{
			CascadeCipher cipher = new CascadeCipher(new System.Security.Cryptography.SymmetricAlgorithm[1] { new BlockCipherAlgorithm() });
			// The key is taken before the IV. Sizes are in bits on the cipher and divided by 8 to
			// get bytes, so for example a 256-bit key takes 32 bytes.
			cipher.Key = deriver.GetBytes(cipher.KeySize / 8);
			cipher.IV = deriver.GetBytes(cipher.GetIvBitLength() / 8);
			array[i] = cipher;
		}
		ciphers = array;
	}
}
internal sealed partial class TaggedValue2
{
	private readonly short tag;

	private readonly object value;

	public TaggedValue2(short num, object obj)
	{
		// The tag and the value are checked as a pair before either is stored, so an instance
		// never holds a combination that fails IsValid.
		if (!IsValid(num, obj))
		{
			throw new System.ArgumentException(StringTable.Get(2070986201), StringTable.Get(2070997231));
		}
		tag = num;
		value = obj;
	}
}
internal sealed class SizedKeyCipher : KeyMaterial2
{
	private int keySize;

	public SizedKeyCipher(byte[] key, byte[] salt, int length, int size)
		: base(key, salt, length)
	{
		keySize = size;
	}
}
internal sealed class ContextBinding2 : AdapterBase
{
	private readonly NumberWrapper number;

	private readonly BindingContext context;

	private readonly BindingOptions options;

	public ContextBinding2(NumberWrapper numberWrapper, BindingContext bindingContext, BindingOptions bindingOptions)
	{
		// The number and the context are required. The options are stored as given and may be
		// null.
		if (numberWrapper == null)
		{
			throw new System.ArgumentNullException(StringTable.Get(2071194928));
		}
		if (bindingContext == null)
		{
			throw new System.ArgumentNullException(StringTable.Get(2071194927));
		}
		number = numberWrapper;
		context = bindingContext;
		options = bindingOptions;
	}
}
internal sealed class BufferedWrapper : KeyInfo
{
	private readonly KeyInfo inner;

	private readonly byte[] buffer;

	public BufferedWrapper(KeyInfo keyInfo, System.ReadOnlySpan<byte> data)
	{
		inner = keyInfo;
		// The span is copied into an owned array, so later changes to the caller's memory do not
		// affect this instance.
		buffer = data.ToArray();
	}
}
internal sealed class HandleAdapter : HandleBase, IPosition
{
	private readonly BoundedReadStream stream;

	private int position;

	internal HandleAdapter(BoundedReadStream boundedStream)
	{
		stream = boundedStream;
	}
}
internal sealed partial class ScopedContext : ServiceBase
{
	protected IVisitor Owner;

	protected Command command;

	protected IKeyLoader keyLoader;

	private ScopedContext(int id, IVisitor owner, Command scopeCommand)
		: base(CreateScope(id))
	{
		Owner = owner;
		command = scopeCommand;
	}
}
internal sealed partial class SeededBlob : KeyFactory
{
	private readonly byte[] seed;

	public SeededBlob(KeyFactory factory, byte[] seedBytes)
		: base(factory.GetArgument1(), factory.GetArgument2(), factory.GetArgument3(), factory.GetArgument4(), factory.GetArgument5())
	{
		// The seed goes through CopySeed rather than being stored directly.
		seed = CopySeed(seedBytes);
	}
}
internal sealed class PairedMapping : AdapterBase
{
	private readonly DataNode node;

	private readonly AdapterBase adapter;

	public PairedMapping(DataNode dataNode, AdapterBase adapterBase)
	{
		// Both the node and the adapter are required; a null for either throws before any field is
		// set.
		if (dataNode == null)
		{
			throw new System.ArgumentNullException(StringTable.Get(2071195347));
		}
		if (adapterBase == null)
		{
			throw new System.ArgumentNullException(StringTable.Get(2071195342));
		}
		node = dataNode;
		adapter = adapterBase;
	}
}
internal readonly struct ProcessSnapshot
{
	private readonly System.DateTime timestamp;

	private readonly System.TimeSpan processorTime;

	private readonly long privateMemory;

	private readonly long workingSet;

	private readonly int threadCount;

	public ProcessSnapshot(System.Diagnostics.Process process)
	{
		// The time is taken in UTC before the process counters are read. Comparing two snapshots
		// gives elapsed time and CPU time over roughly the same interval.
		timestamp = System.DateTime.UtcNow;
		processorTime = process.TotalProcessorTime;
		privateMemory = process.PrivateMemorySize64;
		workingSet = process.WorkingSet64;
		// Reading Threads enumerates the process's threads at this moment, so the count can change
		// right after it is taken.
		threadCount = process.Threads.Count;
	}
}
internal partial class Bzip2InputStream : StreamBase3
{
	private int indexA;

	private int indexB;

	private int blockSize;

	private int registerA;

	private int registerB;

	private int indexC;

	private int[] indexTable;

	private byte[] byteTable;

	private readonly KeyTable table = new KeyTable();

	private byte[] symbolMap = new byte[256];

	/// <summary>
	/// The selector list has a fixed capacity, and the block header must not declare more selectors
	/// than this.
	/// </summary>
	private byte[] selectors = new byte[18002];

	private int[] counts = new int[256];

	/// <summary>
	/// There are six tables with 21 slots each; limits, bases and minimumLengths are all indexed by
	/// table number.
	/// </summary>
	private int[][] limits = CreateMatrix(6, 21);

	private int[][] bases = CreateMatrix(6, 21);

	/// <summary>
	/// Each of the six permutation rows holds 258 entries, one per symbol the row can address.
	/// </summary>
	private int[][] permutations = CreateMatrix(6, 258);

	private int[] minimumLengths = new int[6];

	private System.IO.Stream input;

	private bool endReached;

	/// <summary>
	/// A value of -1 means no byte is buffered yet.
	/// </summary>
	private int currentByte = -1;

	private int state;

	private int value1;

	private int value2;

	private int position;

	private int value3;

	private int value4;

	private int value5;

	private int value6;

	private int value7;

	private int value8;

	private int value9;

	private int value10;

	private int value11;

	private int value12;

	public Bzip2InputStream(System.IO.Stream stream)
	{
		byteTable = null;
		indexTable = null;
		input = stream;
		registerB = 0;
		registerA = 0;
		int num = input.ReadByte();
		int num2 = input.ReadByte();
		int num3 = input.ReadByte();
		int num4 = input.ReadByte();
		// Only the last of the four header reads is checked for end of stream. A shorter input
		// returns -1 there, so one check covers every case where the header is cut short.
		if (num4 < 0)
		{
			throw new System.IO.EndOfStreamException();
		}
		// The first three bytes must match the fixed stream signature and the fourth must be an
		// ASCII digit from '1' to '9' (49 to 57). Anything else is rejected before any block
		// buffer is allocated.
		if (num != 66 || num2 != 90 || num3 != 104 || num4 < 49 || num4 > 57)
		{
			throw new System.IO.IOException(StringTable.Get(2071002326));
		}
		// The block size level is the digit's value. For example, '9' (57) minus 48 gives 9.
		blockSize = num4 - 48;
		// Each level stands for 100000 entries, so level 9 sizes both tables at 900000 elements.
		// These arrays are the largest allocation this stream makes.
		int num5 = 100000 * blockSize;
		byteTable = new byte[num5];
		indexTable = new int[num5];
		position = 0;
		// This runs last because it depends on the tables and the position set just above.
		InitializeBlock();
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		ArrayGuard.CheckRange(buffer, offset, count);
		int num = 0;
		// Bytes are copied one at a time until count is filled or ReadByte reports end of stream.
		// A short read therefore means the end of the data, and a read at the end returns 0.
		while (num < count)
		{
			int num2 = ReadByte();
			if (num2 < 0)
			{
				break;
			}
			buffer[offset + (num++)] = (byte)num2;
		}
		return num;
	}

	public override int ReadByte()
	{
		// Once the end has been reached, every later call returns -1 without touching the state
		// machine.
		if (endReached)
		{
			return -1;
		}
		// The byte returned is the one already prepared by the previous step. The state handler
		// then advances to the next byte, so a read always stays one byte ahead of the caller.
		int result = currentByte;
		switch (state)
		{
		case 1:
			HandleState1();
			break;
		case 2:
			HandleState2();
			break;
		case 3:
			HandleState3();
			break;
		case 4:
			HandleState4();
			break;
		// Only states 1 to 4 are valid. Any other value means the decoder's internal state is
		// broken, and the stream refuses to guess.
		default:
			throw new System.InvalidOperationException();
		}
		return result;
	}

	protected override void Dispose(bool disposing)
	{
		// Owned resources are released only on an explicit dispose, not when a finalizer runs.
		if (disposing)
		{
			Release(true);
		}
		base.Dispose(disposing);
	}
}
internal sealed class IterationCountedCipher : KeyBase
{
	private readonly int iterations;

	private readonly int size;

	public IterationCountedCipher(KeyBuffer buffer, int keyLength, int iterationCount, int length)
		: base(buffer, keyLength)
	{
		// The length must be even, because odd values are rejected.
		if (length % 2 == 1)
		{
			throw new System.ArgumentException(StringTable.Get(2071041962));
		}
		// The length must also be at least 30; for example, 30 and 32 are accepted, while 28 and
		// 31 are not.
		if (length < 30)
		{
			throw new System.ArgumentException(StringTable.Get(2071041861));
		}
		iterations = iterationCount;
		size = length;
	}
}
