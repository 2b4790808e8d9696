using System;
using System.IO;
using System.Text;

internal abstract class ObjectIdentifiers
{
	public static readonly DataNode Oid1;

	public static readonly DataNode Oid2;

	public static readonly DataNode Oid3;

	public static readonly DataNode Oid4;

	public static readonly DataNode Oid5;

	public static readonly DataNode Oid6;

	public static readonly DataNode Oid7;

	public static readonly DataNode Oid8;

	public static readonly DataNode Oid9;

	public static readonly DataNode Oid10;

	public static readonly DataNode Oid11;

	public static readonly DataNode Oid12;

	public static readonly DataNode Oid13;

	public static readonly DataNode Oid14;

	public static readonly DataNode Oid15;

	public static readonly DataNode Oid16;

	public static readonly DataNode Oid17;

	public static readonly DataNode Oid18;

	public static readonly DataNode Oid19;

	public static readonly DataNode Oid20;

	public static readonly DataNode Oid21;

	public static readonly DataNode Oid22;

	public static readonly DataNode Oid23;

	public static readonly DataNode Oid24;

	public static readonly DataNode Oid25;

	public static readonly DataNode Oid26;

	public static readonly DataNode Oid27;

	public static readonly DataNode Oid28;

	public static readonly DataNode Oid29;

	public static readonly DataNode Oid30;

	public static readonly DataNode Oid31;

	public static readonly DataNode Oid32;

	public static readonly DataNode Oid33;

	public static readonly DataNode Oid34;

	public static readonly DataNode Oid35;

	public static readonly DataNode Oid36;

	public static readonly DataNode Oid37;

	public static readonly DataNode Oid38;

	public static readonly DataNode Oid39;

	public static readonly DataNode Oid40;

	public static readonly DataNode Oid41;

	public static readonly DataNode Oid42;

	public static readonly DataNode Oid43;

	public static readonly DataNode Oid44;

	public static readonly DataNode Oid45;

	public static readonly DataNode Oid46;

	public static readonly DataNode Oid47;

	public static readonly DataNode Oid48;

	public static readonly DataNode Oid49;

	public static readonly DataNode Oid50;

	public static readonly DataNode Oid51;

	public static readonly DataNode Oid52;

	public static readonly DataNode Oid53;

	public static readonly DataNode Oid54;

	public static readonly DataNode Oid55;

	public static readonly DataNode Oid56;

	public static readonly DataNode Oid57;

	public static readonly DataNode Oid58;

	public static readonly DataNode Oid59;

	public static readonly DataNode Oid60;

	public static readonly DataNode Oid61;

	public static readonly DataNode Oid62;

	public static readonly DataNode Oid63;

	public static readonly DataNode Oid64;

	public static readonly DataNode Oid65;

	public static readonly DataNode Oid66;

	public static readonly DataNode Oid67;

	public static readonly DataNode Oid68;

	public static readonly DataNode Oid69;

	public static readonly DataNode Oid70;

	public static readonly DataNode Oid71;

	static ObjectIdentifiers()
	{
		// Later identifiers are derived from earlier ones, so the order of these assignments
		// matters; moving a derived line above its parent would use a null parent.
		Oid1 = new DataNode(StringTable.vqk(2071159692));
		Oid2 = Oid1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		// These identifiers are built by joining Oid2's text with a suffix instead of deriving
		// from the node.
		Oid3 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071188910))
			.ToString());
		Oid4 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071188903))
			.ToString());
		Oid5 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071188858))
			.ToString());
		Oid6 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071188851))
			.ToString());
		Oid7 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071188840))
			.ToString());
		Oid8 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143694))
			.ToString());
		Oid9 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143687))
			.ToString());
		Oid10 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143740))
			.ToString());
		Oid11 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143733))
			.ToString());
		Oid12 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143714))
			.ToString());
		Oid13 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143152))
			.ToString());
		Oid14 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159742))
			.ToString());
		Oid15 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159732))
			.ToString());
		Oid16 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159714))
			.ToString());
		Oid17 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159640))
			.ToString());
		Oid18 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159638))
			.ToString());
		Oid19 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159628))
			.ToString());
		Oid20 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159674))
			.ToString());
		Oid21 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159664))
			.ToString());
		Oid22 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159662))
			.ToString());
		Oid23 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159652))
			.ToString());
		Oid24 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159570))
			.ToString());
		Oid25 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159560))
			.ToString());
		Oid26 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159558))
			.ToString());
		Oid27 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159612))
			.ToString());
		Oid28 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159594))
			.ToString());
		Oid29 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159584))
			.ToString());
		Oid30 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159006))
			.ToString());
		Oid31 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071158996))
			.ToString());
		Oid32 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071158978))
			.ToString());
		Oid33 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159032))
			.ToString());
		// These two are shared with ConstantsC rather than built here, so they depend on that
		// class having been initialised first.
		Oid34 = ConstantsC.bbvv;
		Oid35 = ConstantsC.bbwb;
		Oid36 = Oid1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid37 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid38 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid39 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
		Oid40 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));
		Oid41 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));
		Oid42 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));
		Oid43 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));
		Oid44 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172194));
		Oid45 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172107));
		Oid46 = Oid45.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		Oid47 = Oid45.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid48 = Oid45.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid49 = Oid45.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
		Oid50 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172096));
		Oid51 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172153));
		Oid52 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172150));
		Oid53 = Oid52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		Oid54 = Oid52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid55 = Oid52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid56 = Oid52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
		Oid57 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172143));
		Oid58 = Oid57.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		Oid59 = Oid57.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid60 = Oid57.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid61 = Oid57.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
		Oid62 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172132));
		Oid63 = Oid62.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		Oid64 = Oid62.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid65 = Oid62.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid66 = Oid62.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
		Oid67 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172573));
		Oid68 = Oid67.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		Oid69 = Oid67.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid70 = Oid67.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid71 = Oid67.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
	}
}
