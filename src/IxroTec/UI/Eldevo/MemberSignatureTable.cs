/*
 * Builds two case-insensitive lookup tables once, in the static constructor. names maps each
 * canonical name, and each of its aliases, to the canonical name. sizes gives some of those
 * canonical names an integer size. Aliases are StringTable entries or constants from other
 * classes, and each one is keyed by its ToString text. Every write uses the indexer, so a key
 * registered twice keeps the value from the later call, and the call order below decides any
 * collision.
 */
using System;
using System.Collections.Generic;

namespace IxroTec.UI.Eldevo;

internal static partial class MemberSignatureTable
{
	/// <summary>
	/// Key is a canonical name or alias text; value is the canonical name.
	/// </summary>
	private static readonly Dictionary<string, string> names;

	/// <summary>
	/// Holds 23 canonical names, each with exactly one size, since no name appears in two size
	/// lists.
	/// </summary>
	private static readonly Dictionary<string, int> sizes;

	static MemberSignatureTable()
    {
        // OrdinalIgnoreCase matches keys regardless of letter case and culture. Two aliases that
        // differ only in case therefore share one entry.
        names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        sizes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        // In each Register call below, the first argument becomes a canonical name, and each
        // element of the array becomes an alias that points to it.
        Register(StringTable.Get(2071178532), new object[1] { StringTable.Get(2071129480) });
        // Nine aliases here: one FieldTypes value and eight CatalogNodes entries. The next two
        // calls follow the same pattern with their own entries.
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
        // An empty alias array registers the name only under itself.
        Register(StringTable.Get(2071101338), Array.Empty<object>());
        // Ten OpcodeTable aliases. The next two calls repeat this shape with other opcodes.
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
        // An alias list can mix strings with constants, because each element is keyed by its
        // ToString text.
        Register(StringTable.Get(2071058192), new object[2]
        {
            StringTable.Get(2071035420),
            ErrorCodes.Code25
        });
        Register(StringTable.Get(2071121515), new object[1] { StringTable.Get(2071129530) });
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
        // Constant247 is an alias of this name here. ResourceMetadataTable attaches it to a
        // different name instead.
        Register(StringTable.Get(2071129895), new object[4]
        {
            StringTable.Get(2071033873),
            StringTable.Get(2071042892),
            ConstantsA.Value9,
            ConstantTypes.Constant247
        });
        Register(StringTable.Get(2071057626), new object[1] { ConstantTypes.Constant201 });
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
        // Two ExceptionTypes values become aliases of this name.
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
        // Size registration begins here. Each name in a list gets that list's size. Every name
        // sized here was also registered above as a canonical name.
        Register(8, new string[6]
        {
            StringTable.Get(2071058192),
            StringTable.Get(2071033935),
            StringTable.Get(2071129318),
            StringTable.Get(2071129895),
            StringTable.Get(2071057626),
            StringTable.Get(2071034315)
        });
        Register(12, new string[1] { StringTable.Get(2071035865) });
        // These 15 names get 16.
        Register(16, new string[15]
        {
            StringTable.Get(2071178532),
            StringTable.Get(2071058179),
            StringTable.Get(2071058236),
            StringTable.Get(2071058217),
            StringTable.Get(2071101338),
            StringTable.Get(2071034095),
            StringTable.Get(2071034009),
            StringTable.Get(2071033995),
            StringTable.Get(2071121515),
            StringTable.Get(2071033989),
            StringTable.Get(2071034027),
            StringTable.Get(2071033945),
            StringTable.Get(2071033902),
            StringTable.Get(2071121532),
            StringTable.Get(2071087465)
        });
        // One name gets 24, the largest size in this table.
        Register(24, new string[1] { StringTable.Get(2071033976) });
    }

	/// <summary>
	/// Registers a canonical name under itself and under each alias (an identifier counts by its
	/// text). A later registration of the same alias replaces the earlier one.
	/// </summary>
	private static void Register(string name, object[] aliases)
	{
		// This overwrites any earlier entry. A name registered earlier as another name's alias now
		// maps to itself.
		names[name] = name;
		foreach (object alias in aliases)
		{
			// A null alias would throw here. Any entries this call had already written would stay
			// in place.
			names[alias.ToString()] = name;
		}
	}

	/// <summary>
	/// Gives each listed name the size.
	/// </summary>
	private static void Register(int size, string[] list)
	{
		foreach (string name in list)
		{
			// The indexer replaces an earlier size for the same name rather than throwing, as Add
			// would.
			sizes[name] = size;
		}
	}
}
