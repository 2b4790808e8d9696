/*
 * Holds shared lookup tables for data nodes, built once in the static constructor, and checks
 * constructor arguments before handing them to zrd. typeByName maps many case-insensitive names to
 * fewer DataNode values, nameByType names two nodes, and restrictedTypes marks a set of nodes.
 * paramsByName attaches an AdapterBase to each of the five names that map to ConstantTypes.rgz.
 * The two constructors differ only in taking KeyMaterial or ExpressionSource as the third
 * argument.
 */
using System;
using System.Collections.Generic;

internal partial class TypeRegistry : ReferenceHolder
{
	internal static readonly Dictionary<string, DataNode> typeByName;

	internal static readonly Dictionary<string, AdapterBase> paramsByName;

	internal static readonly Dictionary<DataNode, string> nameByType;

	internal static readonly HashSet<DataNode> restrictedTypes;

	public TypeRegistry(ParserContext eventComputation, Grammar analysisContext, KeyMaterial isvFunction, KeyParser objTypes)
	{
		// Null checks run in parameter order, so when several arguments are null the first one is
		// reported; objTypes is not checked and reaches zrd as given.
		if (eventComputation == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071059966));
		}
		if (analysisContext == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071059957));
		}
		if (isvFunction == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071059936));
		}
		// Key material for which afog returns true is refused with ArgumentException even though
		// it is not null.
		if (isvFunction.afog())
		{
			throw new ArgumentException(StringTable.vqk(2071059871), StringTable.vqk(2071059845));
		}
		this.zrd(eventComputation, analysisContext, isvFunction, objTypes);
	}

	public TypeRegistry(ParserContext eventComputation, Grammar analysisContext, ExpressionSource symbolReference, KeyParser objTypes)
	{
		if (eventComputation == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071059888));
		}
		if (analysisContext == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071059887));
		}
		if (symbolReference == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071059802));
		}
		// This overload has no check beyond nulls before calling zrd.
		this.zrd(eventComputation, analysisContext, symbolReference, objTypes);
	}

	static TypeRegistry()
	{
		// Lookups in any letter case find an entry, and two keys equal under OrdinalIgnoreCase
		// would make Add throw and fail the type initializer.
		Dictionary<string, DataNode> dictionary = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
		// ConstantTypes nodes have several aliases each: rgr two, rgt three, rgu five counting the
		// one added further down, rhd, rha, rhb, rhc, rhe and rhf four each, and rgz five.
		dictionary.Add(StringTable.vqk(2071048643), ConstantTypes.rgr);
		dictionary.Add(StringTable.vqk(2071048686), ConstantTypes.rgr);
		dictionary.Add(StringTable.vqk(2071048607), ConstantTypes.rgt);
		dictionary.Add(StringTable.vqk(2071048634), ConstantTypes.rgt);
		dictionary.Add(StringTable.vqk(2071059516), ConstantTypes.rgt);
		dictionary.Add(StringTable.vqk(2071048619), ConstantTypes.rgu);
		dictionary.Add(StringTable.vqk(2071048535), ConstantTypes.rgu);
		dictionary.Add(StringTable.vqk(2071048560), ConstantTypes.rgu);
		dictionary.Add(StringTable.vqk(2071048550), ConstantTypes.rgu);
		dictionary.Add(StringTable.vqk(2071048469), ConstantTypes.rhd);
		dictionary.Add(StringTable.vqk(2071048503), ConstantTypes.rhd);
		dictionary.Add(StringTable.vqk(2071051990), ConstantTypes.rhd);
		dictionary.Add(StringTable.vqk(2071052026), ConstantTypes.rhd);
		dictionary.Add(StringTable.vqk(2071052015), ConstantTypes.rha);
		dictionary.Add(StringTable.vqk(2071051913), ConstantTypes.rha);
		dictionary.Add(StringTable.vqk(2071051944), ConstantTypes.rha);
		dictionary.Add(StringTable.vqk(2071051868), ConstantTypes.rha);
		dictionary.Add(StringTable.vqk(2071051841), ConstantTypes.rhb);
		dictionary.Add(StringTable.vqk(2071051875), ConstantTypes.rhb);
		dictionary.Add(StringTable.vqk(2071051778), ConstantTypes.rhb);
		dictionary.Add(StringTable.vqk(2071051830), ConstantTypes.rhb);
		dictionary.Add(StringTable.vqk(2071052251), ConstantTypes.rhc);
		dictionary.Add(StringTable.vqk(2071052229), ConstantTypes.rhc);
		dictionary.Add(StringTable.vqk(2071052260), ConstantTypes.rhc);
		dictionary.Add(StringTable.vqk(2071052168), ConstantTypes.rhc);
		dictionary.Add(StringTable.vqk(2071052221), ConstantTypes.rhe);
		dictionary.Add(StringTable.vqk(2071052112), ConstantTypes.rhe);
		dictionary.Add(StringTable.vqk(2071052148), ConstantTypes.rhe);
		dictionary.Add(StringTable.vqk(2071052061), ConstantTypes.rhe);
		dictionary.Add(StringTable.vqk(2071052091), ConstantTypes.rhf);
		dictionary.Add(StringTable.vqk(2071051486), ConstantTypes.rhf);
		dictionary.Add(StringTable.vqk(2071051506), ConstantTypes.rhf);
		dictionary.Add(StringTable.vqk(2071051419), ConstantTypes.rhf);
		// These five rgz keys are the same keys used for paramsByName below, so every name that
		// resolves to rgz also has an adapter there.
		dictionary.Add(StringTable.vqk(2071051753), ConstantTypes.rgz);
		dictionary.Add(StringTable.vqk(2071051670), ConstantTypes.rgz);
		dictionary.Add(StringTable.vqk(2071051709), ConstantTypes.rgz);
		dictionary.Add(StringTable.vqk(2071051608), ConstantTypes.rgz);
		dictionary.Add(StringTable.vqk(2071051591), ConstantTypes.rgz);
		dictionary.Add(StringTable.vqk(2071059501), ConstantTypes.rgu);
		// ConstantsH nodes have two names each, ConstantsE.alhb two and alhc three, and the
		// ConstantsF nodes two each.
		dictionary.Add(StringTable.vqk(2071051562), ConstantsH.rnr);
		dictionary.Add(StringTable.vqk(2071050955), ConstantsH.rnr);
		dictionary.Add(StringTable.vqk(2071051618), ConstantsH.rnq);
		dictionary.Add(StringTable.vqk(2071051523), ConstantsH.rnq);
		dictionary.Add(StringTable.vqk(2071050994), ConstantsH.rns);
		dictionary.Add(StringTable.vqk(2071050899), ConstantsH.rns);
		dictionary.Add(StringTable.vqk(2071051047), ConstantsE.alhb);
		dictionary.Add(StringTable.vqk(2071059923), ConstantsE.alhb);
		dictionary.Add(StringTable.vqk(2071050476), ConstantsE.alhc);
		dictionary.Add(StringTable.vqk(2071050377), ConstantsE.alhc);
		dictionary.Add(StringTable.vqk(2071050415), ConstantsE.alhc);
		dictionary.Add(StringTable.vqk(2071050319), ConstantsF.anhr);
		dictionary.Add(StringTable.vqk(2071050337), ConstantsF.anhr);
		dictionary.Add(StringTable.vqk(2071050288), ConstantsF.anhs);
		dictionary.Add(StringTable.vqk(2071050698), ConstantsF.anhs);
		// From here on, every node added is also placed in restrictedTypes. ConstantsC.bbwd has
		// two names, and CatalogNodes badl through bads have one each.
		dictionary.Add(StringTable.vqk(2071050938), ConstantsC.bbwd);
		dictionary.Add(StringTable.vqk(2071050920), ConstantsC.bbwd);
		dictionary.Add(StringTable.vqk(2071050846), CatalogNodes.badl);
		dictionary.Add(StringTable.vqk(2071050818), CatalogNodes.badm);
		dictionary.Add(StringTable.vqk(2071050870), CatalogNodes.badn);
		dictionary.Add(StringTable.vqk(2071050778), CatalogNodes.bado);
		dictionary.Add(StringTable.vqk(2071050497), CatalogNodes.badp);
		dictionary.Add(StringTable.vqk(2071050539), CatalogNodes.CatalogEntry59);
		dictionary.Add(StringTable.vqk(2071037661), CatalogNodes.badr);
		dictionary.Add(StringTable.vqk(2071037639), CatalogNodes.bads);
		// ConstantsC.bbuq has two names; bbuu, bbuv, bbuw and bbux one each, followed by
		// CatalogNodes badt through badw.
		dictionary.Add(StringTable.vqk(2071050766), ConstantsC.bbuq);
		dictionary.Add(StringTable.vqk(2071050802), ConstantsC.bbuq);
		dictionary.Add(StringTable.vqk(2071050790), ConstantsC.bbuu);
		dictionary.Add(StringTable.vqk(2071051208), ConstantsC.bbuv);
		dictionary.Add(StringTable.vqk(2071051250), ConstantsC.bbuw);
		dictionary.Add(StringTable.vqk(2071051236), ConstantsC.bbux);
		dictionary.Add(StringTable.vqk(2071037673), CatalogNodes.badt);
		dictionary.Add(StringTable.vqk(2071037585), CatalogNodes.badu);
		dictionary.Add(StringTable.vqk(2071037625), CatalogNodes.badv);
		dictionary.Add(StringTable.vqk(2071037601), CatalogNodes.badw);
		// Ten TypeGroupE nodes and the two NodeDefinitions children have one name each.
		dictionary.Add(StringTable.vqk(2071056604), TypeGroupE.aync);
		dictionary.Add(StringTable.vqk(2071056634), TypeGroupE.aynd);
		dictionary.Add(StringTable.vqk(2071056614), TypeGroupE.ayne);
		dictionary.Add(StringTable.vqk(2071056514), TypeGroupE.aynf);
		dictionary.Add(StringTable.vqk(2071056558), TypeGroupE.ayng);
		dictionary.Add(StringTable.vqk(2071056458), TypeGroupE.aynh);
		dictionary.Add(StringTable.vqk(2071037513), TypeGroupE.ayni);
		dictionary.Add(StringTable.vqk(2071037547), TypeGroupE.aynj);
		dictionary.Add(StringTable.vqk(2071037461), TypeGroupE.aynk);
		dictionary.Add(StringTable.vqk(2071037495), TypeGroupE.aynl);
		dictionary.Add(StringTable.vqk(2071129624), NodeDefinitions.ThirdChild);
		dictionary.Add(StringTable.vqk(2071037930), NodeDefinitions.FourthChild);
		typeByName = dictionary;
		// paramsByName uses the same comparer as typeByName, so one name string works in both
		// tables.
		paramsByName = new Dictionary<string, AdapterBase>(StringComparer.OrdinalIgnoreCase);
		// nameByType uses DataNode's own equality and gets only two entries, rgq and bbwc; neither
		// is a value in typeByName, so it is not an inverse of that table.
		nameByType = new Dictionary<DataNode, string>();
		restrictedTypes = new HashSet<DataNode>();
		nameByType.Add(ConstantTypes.rgq, StringTable.vqk(2071129920));
		nameByType.Add(ConstantsC.bbwc, StringTable.vqk(2071129982));
		// Thirty-three nodes are restricted; every one except ConstantsA.anjl is also a value in
		// typeByName.
		restrictedTypes.Add(ConstantsC.bbwd);
		restrictedTypes.Add(ConstantsA.anjl);
		restrictedTypes.Add(CatalogNodes.badl);
		restrictedTypes.Add(CatalogNodes.badm);
		restrictedTypes.Add(CatalogNodes.badn);
		restrictedTypes.Add(CatalogNodes.bado);
		restrictedTypes.Add(CatalogNodes.badp);
		restrictedTypes.Add(CatalogNodes.CatalogEntry59);
		restrictedTypes.Add(CatalogNodes.badr);
		restrictedTypes.Add(CatalogNodes.bads);
		restrictedTypes.Add(ConstantsC.bbuq);
		restrictedTypes.Add(ConstantsC.bbuu);
		restrictedTypes.Add(ConstantsC.bbuv);
		restrictedTypes.Add(ConstantsC.bbuw);
		restrictedTypes.Add(ConstantsC.bbux);
		restrictedTypes.Add(CatalogNodes.badt);
		restrictedTypes.Add(CatalogNodes.badu);
		restrictedTypes.Add(CatalogNodes.badv);
		restrictedTypes.Add(CatalogNodes.badw);
		restrictedTypes.Add(TypeGroupE.aync);
		restrictedTypes.Add(TypeGroupE.aynd);
		restrictedTypes.Add(TypeGroupE.ayne);
		restrictedTypes.Add(TypeGroupE.aynf);
		restrictedTypes.Add(TypeGroupE.ayng);
		restrictedTypes.Add(TypeGroupE.aynh);
		restrictedTypes.Add(TypeGroupE.ayni);
		restrictedTypes.Add(TypeGroupE.aynj);
		restrictedTypes.Add(TypeGroupE.aynk);
		restrictedTypes.Add(TypeGroupE.aynl);
		restrictedTypes.Add(ConstantsE.alhb);
		restrictedTypes.Add(ConstantsE.alhc);
		restrictedTypes.Add(NodeDefinitions.ThirdChild);
		restrictedTypes.Add(NodeDefinitions.FourthChild);
		// Each rgz name gets an adapter from the static zrd overload, built over a ProviderWrapper
		// of its own node with NullValues.jzq and a distinct integer: 20, 28, 32, 48 and 64 in the
		// order of the rgz keys above.
		ProviderWrapper value = new ProviderWrapper(ConstantsA.anjk, NullValues.jzq);
		paramsByName.Add(StringTable.vqk(2071051753), zrd(value, 20));
		ProviderWrapper value2 = new ProviderWrapper(CatalogNodes.babo, NullValues.jzq);
		paramsByName.Add(StringTable.vqk(2071051670), zrd(value2, 28));
		ProviderWrapper value3 = new ProviderWrapper(CatalogNodes.babl, NullValues.jzq);
		paramsByName.Add(StringTable.vqk(2071051709), zrd(value3, 32));
		ProviderWrapper value4 = new ProviderWrapper(CatalogNodes.babm, NullValues.jzq);
		paramsByName.Add(StringTable.vqk(2071051608), zrd(value4, 48));
		ProviderWrapper value5 = new ProviderWrapper(CatalogNodes.babn, NullValues.jzq);
		paramsByName.Add(StringTable.vqk(2071051591), zrd(value5, 64));
	}
}
