/*
 * Builds three case-insensitive maps and a set, once, in the static constructor. Register and
 * RegisterExtra both write primaryAliases, RegisterAlternate writes secondaryAliases, and the int
 * overload of Register fills sizes. Every write goes through AddAliases or the sizes indexer, so a
 * key written twice keeps the later value, and the order of the calls below decides collisions.
 * The primary Register calls repeat MemberSignatureTable's aliases with one moved alias, while the
 * sizes here use different values and more names.
 */
using System;
using System.Collections.Generic;

namespace IxroTec.UI.Eldevo;

internal static partial class ResourceMetadataTable
{
	/// <summary>
	/// Maps each canonical name or alias to its canonical name. It is filled by both Register and
	/// RegisterExtra, which share one key space.
	/// </summary>
	private static readonly IDictionary<string, string> primaryAliases;

	/// <summary>
	/// Kept apart from primaryAliases, so its keys never overwrite primary entries and the reverse.
	/// </summary>
	private static readonly IDictionary<string, string> secondaryAliases;

	/// <summary>
	/// Maps names to sizes. Some names listed here, for example several in the 128 and 224 lists,
	/// are never registered by any alias call.
	/// </summary>
	private static readonly IDictionary<string, int> sizes;

	/// <summary>
	/// Holds 13 names, each of them a canonical name that Register adds to primaryAliases.
	/// </summary>
	private static readonly HashSet<string> knownNames;

	static ResourceMetadataTable()
    {
        // With OrdinalIgnoreCase, keys that differ only in letter case are treated as the same
        // key.
        primaryAliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        secondaryAliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        sizes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        // The set is filled first and then published to the static field.
        HashSet<string> hashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        hashSet.Add(StringTable.Get(2071058179));
        hashSet.Add(StringTable.Get(2071058236));
        hashSet.Add(StringTable.Get(2071058217));
        hashSet.Add(StringTable.Get(2071034095));
        hashSet.Add(StringTable.Get(2071034009));
        hashSet.Add(StringTable.Get(2071033995));
        hashSet.Add(StringTable.Get(2071033989));
        hashSet.Add(StringTable.Get(2071034027));
        hashSet.Add(StringTable.Get(2071033945));
        hashSet.Add(StringTable.Get(2071129318));
        hashSet.Add(StringTable.Get(2071057626));
        hashSet.Add(StringTable.Get(2071129296));
        hashSet.Add(StringTable.Get(2071121532));
        knownNames = hashSet;
        // The Register calls from here down to the RegisterAlternate group match
        // MemberSignatureTable's, except for where Constant247 is attached.
        Register(StringTable.Get(2071178532), new object[1] { StringTable.Get(2071129480) });
        Register(StringTable.Get(2071058179), new object[9]
        {
            FieldTypes.Field14,
            CatalogNodes.CatalogEntry26,
            CatalogNodes.CatalogEntry31,
            CatalogNodes.CatalogEntry28,
            CatalogNodes.CatalogEntry25,
            CatalogNodes.CatalogEntry30,
            CatalogNodes.CatalogEntry27,
            CatalogNodes.CatalogEntry29,
            CatalogNodes.CatalogEntry32
        });
        Register(StringTable.Get(2071058236), new object[9]
        {
            FieldTypes.Field15,
            CatalogNodes.CatalogEntry35,
            CatalogNodes.CatalogEntry40,
            CatalogNodes.CatalogEntry37,
            CatalogNodes.CatalogEntry34,
            CatalogNodes.CatalogEntry39,
            CatalogNodes.CatalogEntry36,
            CatalogNodes.CatalogEntry38,
            CatalogNodes.CatalogEntry41
        });
        Register(StringTable.Get(2071058217), new object[9]
        {
            FieldTypes.Field16,
            CatalogNodes.CatalogEntry44,
            CatalogNodes.CatalogEntry49,
            CatalogNodes.CatalogEntry46,
            CatalogNodes.CatalogEntry43,
            CatalogNodes.CatalogEntry48,
            CatalogNodes.CatalogEntry45,
            CatalogNodes.CatalogEntry47,
            CatalogNodes.CatalogEntry50
        });
        // This call and the next come before the empty-alias call for 2071101338;
        // MemberSignatureTable has them in the opposite order. The result is the same, since none
        // of these keys collide.
        Register(StringTable.Get(2071058192), new object[2]
        {
            StringTable.Get(2071035420),
            ErrorCodes.Code25
        });
        Register(StringTable.Get(2071121515), new object[1] { StringTable.Get(2071129530) });
        Register(StringTable.Get(2071101338), Array.Empty<object>());
        Register(StringTable.Get(2071034095), new object[10]
        {
            OpcodeTable.Opcode2,
            OpcodeTable.Opcode25,
            OpcodeTable.Opcode3,
            OpcodeTable.Opcode5,
            OpcodeTable.Opcode1,
            OpcodeTable.Opcode22,
            OpcodeTable.Opcode28,
            OpcodeTable.Opcode31,
            OpcodeTable.Opcode19,
            OpcodeTable.Opcode4
        });
        Register(StringTable.Get(2071034009), new object[10]
        {
            OpcodeTable.Opcode7,
            OpcodeTable.Opcode26,
            OpcodeTable.Opcode8,
            OpcodeTable.Opcode10,
            OpcodeTable.Opcode6,
            OpcodeTable.Opcode23,
            OpcodeTable.Opcode29,
            OpcodeTable.Opcode32,
            OpcodeTable.Opcode20,
            OpcodeTable.Opcode9
        });
        Register(StringTable.Get(2071033995), new object[10]
        {
            OpcodeTable.Opcode12,
            OpcodeTable.Opcode27,
            OpcodeTable.Opcode13,
            OpcodeTable.Opcode15,
            OpcodeTable.Opcode11,
            OpcodeTable.Opcode24,
            OpcodeTable.Opcode30,
            OpcodeTable.Opcode33,
            OpcodeTable.Opcode21,
            OpcodeTable.Opcode14
        });
        Register(StringTable.Get(2071033989), new object[2]
        {
            AlgorithmOids.OidOne,
            AlgorithmOids.OidFour
        });
        Register(StringTable.Get(2071034027), new object[2]
        {
            AlgorithmOids.OidTwo,
            AlgorithmOids.OidFive
        });
        Register(StringTable.Get(2071033945), new object[2]
        {
            AlgorithmOids.OidThree,
            AlgorithmOids.OidSix
        });
        Register(StringTable.Get(2071129295), new object[1] { ErrorCodes.Code19 });
        Register(StringTable.Get(2071100081), Array.Empty<object>());
        Register(StringTable.Get(2071033935), Array.Empty<object>());
        Register(StringTable.Get(2071035865), new object[3]
        {
            StringTable.Get(2071035438),
            StringTable.Get(2071035854),
            ConstantTypes.Constant255
        });
        Register(StringTable.Get(2071033976), new object[1] { StringTable.Get(2071033960) });
        Register(StringTable.Get(2071129318), new object[4]
        {
            ConstantsA.Value6,
            ConstantsA.Value8,
            ConstantsA.Value5,
            ConstantsA.Value7
        });
        // Only three aliases here. Constant247 moves to the name two calls below.
        Register(StringTable.Get(2071129895), new object[3]
        {
            StringTable.Get(2071033873),
            StringTable.Get(2071042892),
            ConstantsA.Value9
        });
        // Here Constant201 and Constant247 are both aliases of this name.
        Register(StringTable.Get(2071057626), new object[2]
        {
            ConstantTypes.Constant201,
            ConstantTypes.Constant247
        });
        Register(StringTable.Get(2071035620), new object[3]
        {
            StringTable.Get(2071035625),
            StringTable.Get(2071035540),
            ConstantsE.Value18
        });
        Register(StringTable.Get(2071033862), Array.Empty<object>());
        Register(StringTable.Get(2071033906), Array.Empty<object>());
        Register(StringTable.Get(2071129296), new object[1] { ErrorCodes.Code21 });
        Register(StringTable.Get(2071033902), Array.Empty<object>());
        Register(StringTable.Get(2071121573), new object[2]
        {
            ConstantTypes.Constant202,
            ConstantTypes.Constant248
        });
        Register(StringTable.Get(2071088232), new object[2]
        {
            StringTable.Get(2071033200),
            ConstantTypes.Constant203
        });
        Register(StringTable.Get(2071035482), new object[1] { StringTable.Get(2071088230) });
        Register(StringTable.Get(2071088163), Array.Empty<object>());
        Register(StringTable.Get(2071088620), Array.Empty<object>());
        Register(StringTable.Get(2071034328), Array.Empty<object>());
        Register(StringTable.Get(2071034315), Array.Empty<object>());
        Register(StringTable.Get(2071121532), new object[2]
        {
            ExceptionTypes.Type9,
            ExceptionTypes.Type8
        });
        Register(StringTable.Get(2071034309), Array.Empty<object>());
        Register(StringTable.Get(2071090307), Array.Empty<object>());
        Register(StringTable.Get(2071087465), Array.Empty<object>());
        Register(StringTable.Get(2071090526), Array.Empty<object>());
        Register(StringTable.Get(2071034359), Array.Empty<object>());
        Register(StringTable.Get(2071034267), Array.Empty<object>());
        Register(StringTable.Get(2071034255), Array.Empty<object>());
        Register(StringTable.Get(2071034288), Array.Empty<object>());
        Register(StringTable.Get(2071034274), Array.Empty<object>());
        Register(StringTable.Get(2071090100), Array.Empty<object>());
        Register(StringTable.Get(2071089394), Array.Empty<object>());
        Register(StringTable.Get(2071089272), Array.Empty<object>());
        // Alternate names go into secondaryAliases. Many of them have no aliases, and the rest
        // have one or two constants.
        RegisterAlternate(StringTable.Get(2071106236), Array.Empty<object>());
        RegisterAlternate(StringTable.Get(2071118375), Array.Empty<object>());
        RegisterAlternate(StringTable.Get(2071106203), new object[1] { StructureTypes.Structure13 });
        // Two aliases from different classes point to one alternate name.
        RegisterAlternate(StringTable.Get(2071106193), new object[2]
        {
            ConstantTypes.Constant208,
            StructureTypes.Structure14
        });
        RegisterAlternate(StringTable.Get(2071106125), new object[1] { ConstantTypes.Constant209 });
        RegisterAlternate(StringTable.Get(2071106218), new object[1] { ConstantTypes.Constant210 });
        RegisterAlternate(StringTable.Get(2071106215), new object[1] { ConstantTypes.Constant211 });
        RegisterAlternate(StringTable.Get(2071106128), new object[1] { ConstantTypes.Constant212 });
        RegisterAlternate(StringTable.Get(2071057528), new object[1] { ConstantTypes.Constant213 });
        RegisterAlternate(StringTable.Get(2071057483), Array.Empty<object>());
        RegisterAlternate(StringTable.Get(2071057438), new object[1] { ConstantTypes.Constant214 });
        RegisterAlternate(StringTable.Get(2071057513), Array.Empty<object>());
        RegisterAlternate(StringTable.Get(2071035307), Array.Empty<object>());
        RegisterAlternate(StringTable.Get(2071035208), Array.Empty<object>());
        RegisterAlternate(StringTable.Get(2071035241), Array.Empty<object>());
        RegisterAlternate(StringTable.Get(2071035150), Array.Empty<object>());
        RegisterAlternate(StringTable.Get(2071035183), Array.Empty<object>());
        // Four consecutive calls each alias a single CatalogNodes entry.
        RegisterAlternate(StringTable.Get(2071106059), new object[1] { CatalogNodes.CatalogEntry14 });
        RegisterAlternate(StringTable.Get(2071106174), new object[1] { CatalogNodes.CatalogEntry15 });
        RegisterAlternate(StringTable.Get(2071106153), new object[1] { CatalogNodes.CatalogEntry16 });
        RegisterAlternate(StringTable.Get(2071106072), new object[1] { CatalogNodes.CatalogEntry17 });
        RegisterAlternate(StringTable.Get(2071118818), Array.Empty<object>());
        RegisterAlternate(StringTable.Get(2071106188), new object[1] { StructureTypes.Structure16 });
        RegisterAlternate(StringTable.Get(2071130108), new object[1] { StructureTypes.Structure15 });
        RegisterAlternate(StringTable.Get(2071118658), new object[1] { ConstantsF.Value13 });
        RegisterAlternate(StringTable.Get(2071118608), new object[1] { ConstantsF.Value14 });
        // RegisterExtra writes primaryAliases after all the Register calls. An alias here whose
        // text matches an earlier key would replace that key's canonical name.
        RegisterExtra(StringTable.Get(2071030562), new object[1] { StringTable.Get(2071030590) });
        RegisterExtra(StringTable.Get(2071129982), Array.Empty<object>());
        // Ten aliases: two ConstantsC values and eight ObjectIdentifiers entries.
        RegisterExtra(StringTable.Get(2071091913), new object[10]
        {
            ConstantsC.Value5,
            ObjectIdentifiers.Oid46,
            ObjectIdentifiers.Oid47,
            ObjectIdentifiers.Oid48,
            ObjectIdentifiers.Oid49,
            ConstantsC.Value6,
            ObjectIdentifiers.Oid53,
            ObjectIdentifiers.Oid54,
            ObjectIdentifiers.Oid55,
            ObjectIdentifiers.Oid56
        });
        RegisterExtra(StringTable.Get(2071107695), new object[1] { StringTable.Get(2071035819) });
        RegisterExtra(StringTable.Get(2071036372), Array.Empty<object>());
        // Five aliases: one ConstantsC value and four ObjectIdentifiers entries.
        RegisterExtra(StringTable.Get(2071036352), new object[5]
        {
            ConstantsC.Value7,
            ObjectIdentifiers.Oid58,
            ObjectIdentifiers.Oid59,
            ObjectIdentifiers.Oid60,
            ObjectIdentifiers.Oid61
        });
        RegisterExtra(StringTable.Get(2071107761), Array.Empty<object>());
        RegisterExtra(StringTable.Get(2071118685), new object[2]
        {
            StringTable.Get(2071034204),
            StringTable.Get(2071030143)
        });
        RegisterExtra(StringTable.Get(2071034178), new object[1] { StringTable.Get(2071034228) });
        // Two strings and a NodeDefinitions member alias this name.
        RegisterExtra(StringTable.Get(2071129624), new object[3]
        {
            StringTable.Get(2071062520),
            StringTable.Get(2071062381),
            NodeDefinitions.ThirdChild
        });
        RegisterExtra(StringTable.Get(2071037930), new object[2]
        {
            StringTable.Get(2071061566),
            NodeDefinitions.FourthChild
        });
        RegisterExtra(StringTable.Get(2071034137), Array.Empty<object>());
        RegisterExtra(StringTable.Get(2071118754), new object[2]
        {
            StringTable.Get(2071034123),
            StringTable.Get(2071034171)
        });
        RegisterExtra(StringTable.Get(2071034158), Array.Empty<object>());
        RegisterExtra(StringTable.Get(2071021275), Array.Empty<object>());
        RegisterExtra(StringTable.Get(2071129920), new object[1] { ConstantTypes.Constant172 });
        RegisterExtra(StringTable.Get(2071021268), Array.Empty<object>());
        RegisterExtra(StringTable.Get(2071021253), Array.Empty<object>());
        // The last two extra names each have one NodeDefinitions alias.
        RegisterExtra(StringTable.Get(2071030103), new object[1] { NodeDefinitions.FirstChild });
        RegisterExtra(StringTable.Get(2071030080), new object[1] { NodeDefinitions.SecondChild });
        // Size registration begins here. Every name in a list gets that list's size, so this name
        // maps to 64.
        Register(64, new string[1] { StringTable.Get(2071129318) });
        // A single name gets 80.
        Register(80, new string[1] { StringTable.Get(2071090307) });
        // 24 names get 128. The four consecutive entries after 2071033862 are not registered by
        // any alias call.
        Register(128, new string[24]
        {
            StringTable.Get(2071058179),
            StringTable.Get(2071034095),
            StringTable.Get(2071058192),
            StringTable.Get(2071033989),
            StringTable.Get(2071129295),
            StringTable.Get(2071033935),
            StringTable.Get(2071129895),
            StringTable.Get(2071033862),
            StringTable.Get(2071021303),
            StringTable.Get(2071021281),
            StringTable.Get(2071021203),
            StringTable.Get(2071021197),
            StringTable.Get(2071129296),
            StringTable.Get(2071033902),
            StringTable.Get(2071121573),
            StringTable.Get(2071088232),
            StringTable.Get(2071035482),
            StringTable.Get(2071034315),
            StringTable.Get(2071121532),
            StringTable.Get(2071087465),
            StringTable.Get(2071090526),
            StringTable.Get(2071089272),
            StringTable.Get(2071090100),
            StringTable.Get(2071089394)
        });
        // Two names get 160.
        Register(160, new string[2]
        {
            StringTable.Get(2071021233),
            StringTable.Get(2071057882)
        });
        // Nine names get 192.
        Register(192, new string[9]
        {
            StringTable.Get(2071178532),
            StringTable.Get(2071058236),
            StringTable.Get(2071034009),
            StringTable.Get(2071034027),
            StringTable.Get(2071057626),
            StringTable.Get(2071021221),
            StringTable.Get(2071034328),
            StringTable.Get(2071034309),
            StringTable.Get(2071034288)
        });
        // Five names get 224. None of them is registered as an alias or canonical name.
        Register(224, new string[5]
        {
            StringTable.Get(2071057831),
            StringTable.Get(2071021141),
            StringTable.Get(2071057877),
            StringTable.Get(2071021177),
            StringTable.Get(2071057801)
        });
        // 20 names get 256.
        Register(256, new string[20]
        {
            StringTable.Get(2071058217),
            StringTable.Get(2071101338),
            StringTable.Get(2071033995),
            StringTable.Get(2071121515),
            StringTable.Get(2071033945),
            StringTable.Get(2071100081),
            StringTable.Get(2071035865),
            StringTable.Get(2071035620),
            StringTable.Get(2071033906),
            StringTable.Get(2071021154),
            StringTable.Get(2071057738),
            StringTable.Get(2071021070),
            StringTable.Get(2071057914),
            StringTable.Get(2071021106),
            StringTable.Get(2071057842),
            StringTable.Get(2071088163),
            StringTable.Get(2071088620),
            StringTable.Get(2071034359),
            StringTable.Get(2071034274),
            StringTable.Get(2071033976)
        });
        // A single name gets 288.
        Register(288, new string[1] { StringTable.Get(2071021095) });
        // Three names get 384.
        Register(384, new string[3]
        {
            StringTable.Get(2071057785),
            StringTable.Get(2071021515),
            StringTable.Get(2071057899)
        });
        // Five names get 512.
        Register(512, new string[5]
        {
            StringTable.Get(2071021567),
            StringTable.Get(2071057772),
            StringTable.Get(2071021467),
            StringTable.Get(2071057816),
            StringTable.Get(2071034267)
        });
        // A single name gets 1024, the largest size here.
        Register(1024, new string[1] { StringTable.Get(2071034255) });
    }

	/// <summary>
	/// Registers a canonical name under itself and under each alias (an identifier counts by its
	/// text). A later registration of the same alias replaces the earlier one.
	/// </summary>
	private static void Register(string name, object[] aliases)
	{
		AddAliases(primaryAliases, name, aliases);
	}

	/// <summary>
	/// As Register, in the second alias table.
	/// </summary>
	private static void RegisterAlternate(string name, object[] aliases)
	{
		AddAliases(secondaryAliases, name, aliases);
	}

	/// <summary>
	/// As Register, for a further set of names in the first alias table.
	/// </summary>
	private static void RegisterExtra(string name, object[] aliases)
	{
		// This writes the same table as Register, so extra names and ordinary names can overwrite
		// each other.
		AddAliases(primaryAliases, name, aliases);
	}

	/// <summary>
	/// Writes the canonical name first and then each alias, in array order. Within one call, the
	/// last alias with a given text wins.
	/// </summary>
	private static void AddAliases(IDictionary<string, string> table, string name, object[] aliases)
	{
		// A name registered earlier as another name's alias is remapped here to itself.
		table[name] = name;
		foreach (object alias in aliases)
		{
			// A null alias throws at this point, leaving the entries this call already wrote in
			// place.
			table[alias.ToString()] = name;
		}
	}

	/// <summary>
	/// Gives each listed name the size.
	/// </summary>
	private static void Register(int size, string[] list)
	{
		foreach (string name in list)
		{
			// The indexer replaces any earlier size, so a name in two lists keeps the later list's
			// size.
			sizes[name] = size;
		}
	}
}
