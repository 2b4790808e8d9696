/*
 * Builds a set of lookup tables that relate alias strings, canonical names and DataNode values,
 * then passes a list of named entries to agfe. The static constructor fills three maps:
 * aliasToName sends many aliases to one name, nodeToName sends one or more nodes to a name, and
 * nameToNode sends a name back to a single node. Every string in these maps comes from
 * StringTable.vqk. The maps are not inverses of each other, because several nodes share one name
 * and several names share one node, so a round trip can end on a different value than it started
 * from. Only after the maps are filled does the constructor call agfe, first for five fixed names
 * and then for each Sink in Sink.kaf and each cdh in cdh.ueg.
 */
using System;
using System.Collections.Generic;

internal static partial class NameRegistry
{
    /// <summary>
    /// Sends an alias to its canonical name. OrdinalIgnoreCase makes lookups culture-independent
    /// and blind to letter case, so an alias matches however its letters are cased. Two aliases
    /// that differ only in case occupy one slot, and the later assignment replaces the earlier one.
    /// Most groups below point several aliases at one name. For example, the four aliases set just
    /// before ConstantTypes.rhd's node entry all return that one name.
    /// </summary>
    private static readonly Dictionary<string, string> aliasToName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Sends a DataNode to its canonical name. No comparer is given, so keys compare with
    /// DataNode's own Equals and GetHashCode, which is reference identity unless DataNode overrides
    /// them. A null key makes the indexer or TryGetValue throw ArgumentNullException. More than one
    /// node may map to the same name: ConstantTypes.rgs, ConstantsA.anjc and ConstantsA.anje all
    /// map to one.
    /// </summary>
    private static readonly Dictionary<DataNode, string> nodeToName = new Dictionary<DataNode, string>();
    /// <summary>
    /// Case-insensitive set of names. A name added a second time in a different letter case counts
    /// as the same member, and HashSet.Add returns false for it.
    /// </summary>
    private static readonly HashSet<string> registeredNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Sends a canonical name back to one DataNode, again ignoring case, so a name taken from
    /// aliasToName finds its node whatever case it was stored in. It does not invert nodeToName.
    /// Six names resolve to ConstantTypes.rgz here, while nodeToName gives rgz only one of them.
    /// Nodes such as ConstantsA.anjc, which share a name with ConstantTypes.rgs, come back as rgs.
    /// </summary>
    private static readonly Dictionary<string, DataNode> nameToNode = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Runs once, before the first use of any NameRegistry member. The field initializers above run
    /// first, so all four collections exist before any assignment here. If anything in the body
    /// throws, whether vqk, a node accessor, agfe, bjqt or bkyv, the type is left uninitialized.
    /// Every later access to NameRegistry then throws TypeInitializationException instead of
    /// returning partial results.
    /// </summary>
    static NameRegistry() {
        // Each group below first sends one or more aliases to a canonical name and then, for most
        // groups, ties one or more nodes to that name. Assigning through the indexer overwrites an
        // existing key rather than throwing as Add would. A repeated alias, in any letter case,
        // therefore keeps only the value set last.
        aliasToName[StringTable.vqk(2071048686)] = StringTable.vqk(2071027220);
        aliasToName[StringTable.vqk(2071048643)] = StringTable.vqk(2071027220);
        // rgr gets the same name its two aliases resolve to, and nameToNode maps that name back to
        // rgr. Resolving either alias and then looking the result up in nameToNode therefore leads
        // to rgr.
        nodeToName[ConstantTypes.rgr] = StringTable.vqk(2071027220);
        aliasToName[StringTable.vqk(2071027205)] = StringTable.vqk(2071027242);
        aliasToName[StringTable.vqk(2071027675)] = StringTable.vqk(2071027242);
        // Three nodes share this name: rgs here and the two ConstantsA nodes after it. nameToNode
        // sends the name only to rgs. A node-to-name-to-node trip that starts at ConstantsA.anjc
        // or anje therefore ends at ConstantTypes.rgs.
        nodeToName[ConstantTypes.rgs] = StringTable.vqk(2071027242);
        nodeToName[ConstantsA.anjc] = StringTable.vqk(2071027242);
        nodeToName[ConstantsA.anje] = StringTable.vqk(2071027242);
        aliasToName[StringTable.vqk(2071048634)] = StringTable.vqk(2071027654);
        aliasToName[StringTable.vqk(2071048607)] = StringTable.vqk(2071027654);
        // As with rgs, ConstantTypes.rgt and ConstantsA.anjd share one name, and the reverse entry
        // for it picks rgt.
        nodeToName[ConstantTypes.rgt] = StringTable.vqk(2071027654);
        nodeToName[ConstantsA.anjd] = StringTable.vqk(2071027654);
        aliasToName[StringTable.vqk(2071048560)] = StringTable.vqk(2071027703);
        aliasToName[StringTable.vqk(2071048550)] = StringTable.vqk(2071027703);
        aliasToName[StringTable.vqk(2071048619)] = StringTable.vqk(2071027703);
        aliasToName[StringTable.vqk(2071048535)] = StringTable.vqk(2071027703);
        // ConstantTypes.rgu and ConstantsA.anjm share the name reached by the four aliases above,
        // and the reverse entry picks rgu, so anjm does not come back from a round trip.
        nodeToName[ConstantTypes.rgu] = StringTable.vqk(2071027703);
        nodeToName[ConstantsA.anjm] = StringTable.vqk(2071027703);
        // rhd and the next five nodes (rha, rhb, rhc, rhe, rhf) each get four aliases and a single
        // node. For these, node, name and reverse lookup all agree.
        aliasToName[StringTable.vqk(2071051990)] = StringTable.vqk(2071027610);
        aliasToName[StringTable.vqk(2071052026)] = StringTable.vqk(2071027610);
        aliasToName[StringTable.vqk(2071048469)] = StringTable.vqk(2071027610);
        aliasToName[StringTable.vqk(2071048503)] = StringTable.vqk(2071027610);
        nodeToName[ConstantTypes.rhd] = StringTable.vqk(2071027610);
        aliasToName[StringTable.vqk(2071051944)] = StringTable.vqk(2071027599);
        aliasToName[StringTable.vqk(2071051868)] = StringTable.vqk(2071027599);
        aliasToName[StringTable.vqk(2071052015)] = StringTable.vqk(2071027599);
        aliasToName[StringTable.vqk(2071051913)] = StringTable.vqk(2071027599);
        nodeToName[ConstantTypes.rha] = StringTable.vqk(2071027599);
        aliasToName[StringTable.vqk(2071051778)] = StringTable.vqk(2071027632);
        aliasToName[StringTable.vqk(2071051830)] = StringTable.vqk(2071027632);
        aliasToName[StringTable.vqk(2071051841)] = StringTable.vqk(2071027632);
        aliasToName[StringTable.vqk(2071051875)] = StringTable.vqk(2071027632);
        nodeToName[ConstantTypes.rhb] = StringTable.vqk(2071027632);
        aliasToName[StringTable.vqk(2071052260)] = StringTable.vqk(2071027621);
        aliasToName[StringTable.vqk(2071052168)] = StringTable.vqk(2071027621);
        aliasToName[StringTable.vqk(2071052251)] = StringTable.vqk(2071027621);
        aliasToName[StringTable.vqk(2071052229)] = StringTable.vqk(2071027621);
        nodeToName[ConstantTypes.rhc] = StringTable.vqk(2071027621);
        aliasToName[StringTable.vqk(2071052148)] = StringTable.vqk(2071027534);
        aliasToName[StringTable.vqk(2071052061)] = StringTable.vqk(2071027534);
        aliasToName[StringTable.vqk(2071052221)] = StringTable.vqk(2071027534);
        aliasToName[StringTable.vqk(2071052112)] = StringTable.vqk(2071027534);
        nodeToName[ConstantTypes.rhe] = StringTable.vqk(2071027534);
        aliasToName[StringTable.vqk(2071051506)] = StringTable.vqk(2071027572);
        aliasToName[StringTable.vqk(2071051419)] = StringTable.vqk(2071027572);
        aliasToName[StringTable.vqk(2071052091)] = StringTable.vqk(2071027572);
        aliasToName[StringTable.vqk(2071051486)] = StringTable.vqk(2071027572);
        nodeToName[ConstantTypes.rhf] = StringTable.vqk(2071027572);
        // CatalogNodes badx through baea each take two aliases and one node, with a matching
        // reverse entry. This gives a one-to-one pair between each node and its name.
        aliasToName[StringTable.vqk(2071051265)] = StringTable.vqk(2071027474);
        aliasToName[StringTable.vqk(2071051393)] = StringTable.vqk(2071027474);
        nodeToName[CatalogNodes.badx] = StringTable.vqk(2071027474);
        aliasToName[StringTable.vqk(2071051307)] = StringTable.vqk(2071027460);
        aliasToName[StringTable.vqk(2071051425)] = StringTable.vqk(2071027460);
        nodeToName[CatalogNodes.bady] = StringTable.vqk(2071027460);
        aliasToName[StringTable.vqk(2071051741)] = StringTable.vqk(2071027502);
        aliasToName[StringTable.vqk(2071051329)] = StringTable.vqk(2071027502);
        nodeToName[CatalogNodes.badz] = StringTable.vqk(2071027502);
        aliasToName[StringTable.vqk(2071051719)] = StringTable.vqk(2071026896);
        aliasToName[StringTable.vqk(2071051361)] = StringTable.vqk(2071026896);
        nodeToName[CatalogNodes.baea] = StringTable.vqk(2071026896);
        aliasToName[StringTable.vqk(2071026938)] = StringTable.vqk(2071026923);
        aliasToName[StringTable.vqk(2071021268)] = StringTable.vqk(2071026923);
        nodeToName[ConstantTypes.rgz] = StringTable.vqk(2071026923);
        // This alias comes after the node entry for the same name. It still resolves the same way,
        // because dictionary lookups do not depend on insertion order.
        aliasToName[StringTable.vqk(2071118833)] = StringTable.vqk(2071026923);
        // The next five groups each map six aliases to a name that has no nodeToName entry.
        // nameToNode later sends all five of these names, plus rgz's own name, to
        // ConstantTypes.rgz, but nodeToName for rgz yields only rgz's own name. An alias from
        // these groups therefore reaches rgz, and rgz then reports a different name from the one
        // the alias resolved to.
        aliasToName[StringTable.vqk(2071051753)] = StringTable.vqk(2071026840);
        aliasToName[StringTable.vqk(2071026822)] = StringTable.vqk(2071026840);
        aliasToName[StringTable.vqk(2071026860)] = StringTable.vqk(2071026840);
        aliasToName[StringTable.vqk(2071026774)] = StringTable.vqk(2071026840);
        aliasToName[StringTable.vqk(2071026809)] = StringTable.vqk(2071026840);
        aliasToName[StringTable.vqk(2071026790)] = StringTable.vqk(2071026840);
        aliasToName[StringTable.vqk(2071051670)] = StringTable.vqk(2071026700);
        aliasToName[StringTable.vqk(2071026728)] = StringTable.vqk(2071026700);
        aliasToName[StringTable.vqk(2071027156)] = StringTable.vqk(2071026700);
        aliasToName[StringTable.vqk(2071027196)] = StringTable.vqk(2071026700);
        aliasToName[StringTable.vqk(2071027173)] = StringTable.vqk(2071026700);
        aliasToName[StringTable.vqk(2071027072)] = StringTable.vqk(2071026700);
        aliasToName[StringTable.vqk(2071051709)] = StringTable.vqk(2071027116);
        aliasToName[StringTable.vqk(2071027016)] = StringTable.vqk(2071027116);
        aliasToName[StringTable.vqk(2071027060)] = StringTable.vqk(2071027116);
        aliasToName[StringTable.vqk(2071026972)] = StringTable.vqk(2071027116);
        aliasToName[StringTable.vqk(2071026949)] = StringTable.vqk(2071027116);
        aliasToName[StringTable.vqk(2071026976)] = StringTable.vqk(2071027116);
        aliasToName[StringTable.vqk(2071051608)] = StringTable.vqk(2071026380);
        aliasToName[StringTable.vqk(2071026408)] = StringTable.vqk(2071026380);
        aliasToName[StringTable.vqk(2071026324)] = StringTable.vqk(2071026380);
        aliasToName[StringTable.vqk(2071026364)] = StringTable.vqk(2071026380);
        aliasToName[StringTable.vqk(2071026341)] = StringTable.vqk(2071026380);
        aliasToName[StringTable.vqk(2071026240)] = StringTable.vqk(2071026380);
        aliasToName[StringTable.vqk(2071051591)] = StringTable.vqk(2071026284);
        aliasToName[StringTable.vqk(2071026184)] = StringTable.vqk(2071026284);
        aliasToName[StringTable.vqk(2071026228)] = StringTable.vqk(2071026284);
        aliasToName[StringTable.vqk(2071026652)] = StringTable.vqk(2071026284);
        aliasToName[StringTable.vqk(2071026629)] = StringTable.vqk(2071026284);
        aliasToName[StringTable.vqk(2071026656)] = StringTable.vqk(2071026284);
        // ConstantsH rnr, rnq and rns each get two aliases and one node, and each name has a
        // reverse entry pointing back at that same node.
        aliasToName[StringTable.vqk(2071050955)] = StringTable.vqk(2071026572);
        aliasToName[StringTable.vqk(2071051562)] = StringTable.vqk(2071026572);
        nodeToName[ConstantsH.rnr] = StringTable.vqk(2071026572);
        aliasToName[StringTable.vqk(2071051523)] = StringTable.vqk(2071026615);
        aliasToName[StringTable.vqk(2071051618)] = StringTable.vqk(2071026615);
        nodeToName[ConstantsH.rnq] = StringTable.vqk(2071026615);
        aliasToName[StringTable.vqk(2071050899)] = StringTable.vqk(2071026526);
        aliasToName[StringTable.vqk(2071050994)] = StringTable.vqk(2071026526);
        nodeToName[ConstantsH.rns] = StringTable.vqk(2071026526);
        // These three aliases resolve to a name for which this constructor adds neither a
        // nodeToName nor a nameToNode entry. A caller going from alias to name to node must handle
        // a failed lookup here. The same holds for the two three-alias groups that follow.
        aliasToName[StringTable.vqk(2071026497)] = StringTable.vqk(2071129920);
        aliasToName[StringTable.vqk(2071026551)] = StringTable.vqk(2071129920);
        aliasToName[StringTable.vqk(2071026533)] = StringTable.vqk(2071129920);
        aliasToName[StringTable.vqk(2071026454)] = StringTable.vqk(2071026438);
        aliasToName[StringTable.vqk(2071026474)] = StringTable.vqk(2071026438);
        aliasToName[StringTable.vqk(2071025887)] = StringTable.vqk(2071026438);
        aliasToName[StringTable.vqk(2071025860)] = StringTable.vqk(2071119226);
        aliasToName[StringTable.vqk(2071025898)] = StringTable.vqk(2071119226);
        aliasToName[StringTable.vqk(2071025816)] = StringTable.vqk(2071119226);
        // Eight aliases lead to this name, and two nodes, ConstantsC.bbwd and ConstantsA.anjl, map
        // to it. The reverse entry later picks bbwd.
        aliasToName[StringTable.vqk(2071129982)] = StringTable.vqk(2071025813);
        aliasToName[StringTable.vqk(2071050920)] = StringTable.vqk(2071025813);
        aliasToName[StringTable.vqk(2071025848)] = StringTable.vqk(2071025813);
        aliasToName[StringTable.vqk(2071025839)] = StringTable.vqk(2071025813);
        aliasToName[StringTable.vqk(2071025753)] = StringTable.vqk(2071025813);
        aliasToName[StringTable.vqk(2071025736)] = StringTable.vqk(2071025813);
        aliasToName[StringTable.vqk(2071050938)] = StringTable.vqk(2071025813);
        aliasToName[StringTable.vqk(2071057047)] = StringTable.vqk(2071025813);
        nodeToName[ConstantsC.bbwd] = StringTable.vqk(2071025813);
        nodeToName[ConstantsA.anjl] = StringTable.vqk(2071025813);
        // CatalogNodes badl, badm, badn and bado each take six aliases and one node.
        aliasToName[StringTable.vqk(2071025784)] = StringTable.vqk(2071025772);
        aliasToName[StringTable.vqk(2071025681)] = StringTable.vqk(2071025772);
        aliasToName[StringTable.vqk(2071025722)] = StringTable.vqk(2071025772);
        aliasToName[StringTable.vqk(2071025707)] = StringTable.vqk(2071025772);
        aliasToName[StringTable.vqk(2071050846)] = StringTable.vqk(2071025772);
        aliasToName[StringTable.vqk(2071026137)] = StringTable.vqk(2071025772);
        nodeToName[CatalogNodes.badl] = StringTable.vqk(2071025772);
        aliasToName[StringTable.vqk(2071026114)] = StringTable.vqk(2071026166);
        aliasToName[StringTable.vqk(2071026075)] = StringTable.vqk(2071026166);
        aliasToName[StringTable.vqk(2071026060)] = StringTable.vqk(2071026166);
        aliasToName[StringTable.vqk(2071026109)] = StringTable.vqk(2071026166);
        aliasToName[StringTable.vqk(2071050818)] = StringTable.vqk(2071026166);
        aliasToName[StringTable.vqk(2071026083)] = StringTable.vqk(2071026166);
        nodeToName[CatalogNodes.badm] = StringTable.vqk(2071026166);
        aliasToName[StringTable.vqk(2071026004)] = StringTable.vqk(2071026040);
        aliasToName[StringTable.vqk(2071026029)] = StringTable.vqk(2071026040);
        aliasToName[StringTable.vqk(2071025942)] = StringTable.vqk(2071026040);
        aliasToName[StringTable.vqk(2071025927)] = StringTable.vqk(2071026040);
        aliasToName[StringTable.vqk(2071050870)] = StringTable.vqk(2071026040);
        aliasToName[StringTable.vqk(2071025973)] = StringTable.vqk(2071026040);
        nodeToName[CatalogNodes.badn] = StringTable.vqk(2071026040);
        aliasToName[StringTable.vqk(2070980318)] = StringTable.vqk(2070980290);
        aliasToName[StringTable.vqk(2070980343)] = StringTable.vqk(2070980290);
        aliasToName[StringTable.vqk(2070980248)] = StringTable.vqk(2070980290);
        aliasToName[StringTable.vqk(2070980233)] = StringTable.vqk(2070980290);
        aliasToName[StringTable.vqk(2071050778)] = StringTable.vqk(2070980290);
        aliasToName[StringTable.vqk(2070980287)] = StringTable.vqk(2070980290);
        nodeToName[CatalogNodes.bado] = StringTable.vqk(2070980290);
        // badp, CatalogEntry59, badr and bads each take three aliases and one node, with matching
        // reverse entries.
        aliasToName[StringTable.vqk(2070980256)] = StringTable.vqk(2070980170);
        aliasToName[StringTable.vqk(2070980220)] = StringTable.vqk(2070980170);
        aliasToName[StringTable.vqk(2071050497)] = StringTable.vqk(2070980170);
        nodeToName[CatalogNodes.badp] = StringTable.vqk(2070980170);
        aliasToName[StringTable.vqk(2070980195)] = StringTable.vqk(2070980117);
        aliasToName[StringTable.vqk(2070980159)] = StringTable.vqk(2070980117);
        aliasToName[StringTable.vqk(2071050539)] = StringTable.vqk(2070980117);
        nodeToName[CatalogNodes.CatalogEntry59] = StringTable.vqk(2070980117);
        aliasToName[StringTable.vqk(2070980130)] = StringTable.vqk(2070980564);
        aliasToName[StringTable.vqk(2070980606)] = StringTable.vqk(2070980564);
        aliasToName[StringTable.vqk(2071037661)] = StringTable.vqk(2070980564);
        nodeToName[CatalogNodes.badr] = StringTable.vqk(2070980564);
        aliasToName[StringTable.vqk(2070980589)] = StringTable.vqk(2070980503);
        aliasToName[StringTable.vqk(2070980537)] = StringTable.vqk(2070980503);
        aliasToName[StringTable.vqk(2071037639)] = StringTable.vqk(2070980503);
        nodeToName[CatalogNodes.bads] = StringTable.vqk(2070980503);
        // Two aliases to a name that gets no entry in either node map within this constructor.
        aliasToName[StringTable.vqk(2070980524)] = StringTable.vqk(2071123859);
        aliasToName[StringTable.vqk(2070980432)] = StringTable.vqk(2071123859);
        // Seven aliases resolve to a name shared by ConstantsC.bbuq and ConstantsH.rnu. nameToNode
        // returns bbuq, so rnu does not survive a round trip through the name.
        aliasToName[StringTable.vqk(2071107761)] = StringTable.vqk(2070980420);
        aliasToName[StringTable.vqk(2070980457)] = StringTable.vqk(2070980420);
        aliasToName[StringTable.vqk(2070980382)] = StringTable.vqk(2070980420);
        aliasToName[StringTable.vqk(2071050802)] = StringTable.vqk(2070980420);
        aliasToName[StringTable.vqk(2070980364)] = StringTable.vqk(2070980420);
        aliasToName[StringTable.vqk(2071050766)] = StringTable.vqk(2070980420);
        aliasToName[StringTable.vqk(2070980401)] = StringTable.vqk(2070980420);
        nodeToName[ConstantsC.bbuq] = StringTable.vqk(2070980420);
        nodeToName[ConstantsH.rnu] = StringTable.vqk(2070980420);
        // ConstantsC bbuu, bbuv, bbuw and bbux each take six aliases and a single node.
        aliasToName[StringTable.vqk(2070979802)] = StringTable.vqk(2070979785);
        aliasToName[StringTable.vqk(2070979824)] = StringTable.vqk(2070979785);
        aliasToName[StringTable.vqk(2070979812)] = StringTable.vqk(2070979785);
        aliasToName[StringTable.vqk(2070979726)] = StringTable.vqk(2070979785);
        aliasToName[StringTable.vqk(2071050790)] = StringTable.vqk(2070979785);
        aliasToName[StringTable.vqk(2070979761)] = StringTable.vqk(2070979785);
        nodeToName[ConstantsC.bbuu] = StringTable.vqk(2070979785);
        aliasToName[StringTable.vqk(2070979672)] = StringTable.vqk(2070979663);
        aliasToName[StringTable.vqk(2070979702)] = StringTable.vqk(2070979663);
        aliasToName[StringTable.vqk(2070979610)] = StringTable.vqk(2070979663);
        aliasToName[StringTable.vqk(2070979596)] = StringTable.vqk(2070979663);
        aliasToName[StringTable.vqk(2071051208)] = StringTable.vqk(2070979663);
        aliasToName[StringTable.vqk(2070979639)] = StringTable.vqk(2070979663);
        nodeToName[ConstantsC.bbuv] = StringTable.vqk(2070979663);
        aliasToName[StringTable.vqk(2070980062)] = StringTable.vqk(2070980045);
        aliasToName[StringTable.vqk(2070980084)] = StringTable.vqk(2070980045);
        aliasToName[StringTable.vqk(2070979992)] = StringTable.vqk(2070980045);
        aliasToName[StringTable.vqk(2070979970)] = StringTable.vqk(2070980045);
        aliasToName[StringTable.vqk(2071051250)] = StringTable.vqk(2070980045);
        aliasToName[StringTable.vqk(2070980021)] = StringTable.vqk(2070980045);
        nodeToName[ConstantsC.bbuw] = StringTable.vqk(2070980045);
        aliasToName[StringTable.vqk(2070979932)] = StringTable.vqk(2070979907);
        aliasToName[StringTable.vqk(2070979946)] = StringTable.vqk(2070979907);
        aliasToName[StringTable.vqk(2070979870)] = StringTable.vqk(2070979907);
        aliasToName[StringTable.vqk(2070979840)] = StringTable.vqk(2070979907);
        aliasToName[StringTable.vqk(2071051236)] = StringTable.vqk(2070979907);
        aliasToName[StringTable.vqk(2070979883)] = StringTable.vqk(2070979907);
        nodeToName[ConstantsC.bbux] = StringTable.vqk(2070979907);
        // ConstantsH.rnv and CatalogNodes badt through badw each take three aliases and one node.
        aliasToName[StringTable.vqk(2070979282)] = StringTable.vqk(2070979268);
        aliasToName[StringTable.vqk(2070979309)] = StringTable.vqk(2070979268);
        aliasToName[StringTable.vqk(2070979210)] = StringTable.vqk(2070979268);
        nodeToName[ConstantsH.rnv] = StringTable.vqk(2070979268);
        aliasToName[StringTable.vqk(2070979251)] = StringTable.vqk(2070979236);
        aliasToName[StringTable.vqk(2070979148)] = StringTable.vqk(2070979236);
        aliasToName[StringTable.vqk(2071037673)] = StringTable.vqk(2070979236);
        nodeToName[CatalogNodes.badt] = StringTable.vqk(2070979236);
        aliasToName[StringTable.vqk(2070979188)] = StringTable.vqk(2070979097);
        aliasToName[StringTable.vqk(2070979073)] = StringTable.vqk(2070979097);
        aliasToName[StringTable.vqk(2071037585)] = StringTable.vqk(2070979097);
        nodeToName[CatalogNodes.badu] = StringTable.vqk(2070979097);
        aliasToName[StringTable.vqk(2070979113)] = StringTable.vqk(2070979538);
        aliasToName[StringTable.vqk(2070979578)] = StringTable.vqk(2070979538);
        aliasToName[StringTable.vqk(2071037625)] = StringTable.vqk(2070979538);
        nodeToName[CatalogNodes.badv] = StringTable.vqk(2070979538);
        aliasToName[StringTable.vqk(2070979554)] = StringTable.vqk(2070979479);
        aliasToName[StringTable.vqk(2070979519)] = StringTable.vqk(2070979479);
        aliasToName[StringTable.vqk(2071037601)] = StringTable.vqk(2070979479);
        nodeToName[CatalogNodes.badw] = StringTable.vqk(2070979479);
        // Two aliases to a name with no node entry in this constructor, so alias-to-node
        // resolution stops at the name.
        aliasToName[StringTable.vqk(2070979495)] = StringTable.vqk(2070979407);
        aliasToName[StringTable.vqk(2070979447)] = StringTable.vqk(2070979407);
        // dmu aahg through aahk each take six aliases and one node, and each has a matching
        // reverse entry.
        aliasToName[StringTable.vqk(2070979359)] = StringTable.vqk(2070979328);
        aliasToName[StringTable.vqk(2070979369)] = StringTable.vqk(2070979328);
        aliasToName[StringTable.vqk(2070978771)] = StringTable.vqk(2070979328);
        aliasToName[StringTable.vqk(2070978811)] = StringTable.vqk(2070979328);
        aliasToName[StringTable.vqk(2071057300)] = StringTable.vqk(2070979328);
        aliasToName[StringTable.vqk(2070978784)] = StringTable.vqk(2070979328);
        nodeToName[dmu.aahg] = StringTable.vqk(2070979328);
        aliasToName[StringTable.vqk(2070978697)] = StringTable.vqk(2070978736);
        aliasToName[StringTable.vqk(2070978655)] = StringTable.vqk(2070978736);
        aliasToName[StringTable.vqk(2070978631)] = StringTable.vqk(2070978736);
        aliasToName[StringTable.vqk(2070978669)] = StringTable.vqk(2070978736);
        aliasToName[StringTable.vqk(2071057340)] = StringTable.vqk(2070978736);
        aliasToName[StringTable.vqk(2070978568)] = StringTable.vqk(2070978736);
        nodeToName[dmu.aahh] = StringTable.vqk(2070978736);
        aliasToName[StringTable.vqk(2070978615)] = StringTable.vqk(2070979038);
        aliasToName[StringTable.vqk(2070979013)] = StringTable.vqk(2070979038);
        aliasToName[StringTable.vqk(2070979053)] = StringTable.vqk(2070979038);
        aliasToName[StringTable.vqk(2070978955)] = StringTable.vqk(2070979038);
        aliasToName[StringTable.vqk(2071057242)] = StringTable.vqk(2070979038);
        aliasToName[StringTable.vqk(2070978998)] = StringTable.vqk(2070979038);
        nodeToName[dmu.aahi] = StringTable.vqk(2070979038);
        aliasToName[StringTable.vqk(2070978909)] = StringTable.vqk(2070978884);
        aliasToName[StringTable.vqk(2070978915)] = StringTable.vqk(2070978884);
        aliasToName[StringTable.vqk(2070978827)] = StringTable.vqk(2070978884);
        aliasToName[StringTable.vqk(2070978865)] = StringTable.vqk(2070978884);
        aliasToName[StringTable.vqk(2071057216)] = StringTable.vqk(2070978884);
        aliasToName[StringTable.vqk(2070982364)] = StringTable.vqk(2070978884);
        nodeToName[dmu.aahj] = StringTable.vqk(2070978884);
        aliasToName[StringTable.vqk(2070982395)] = StringTable.vqk(2070982370);
        aliasToName[StringTable.vqk(2070982281)] = StringTable.vqk(2070982370);
        aliasToName[StringTable.vqk(2070982321)] = StringTable.vqk(2070982370);
        aliasToName[StringTable.vqk(2070982239)] = StringTable.vqk(2070982370);
        aliasToName[StringTable.vqk(2071057262)] = StringTable.vqk(2070982370);
        aliasToName[StringTable.vqk(2070982266)] = StringTable.vqk(2070982370);
        nodeToName[dmu.aahk] = StringTable.vqk(2070982370);
        // Another two-alias name with no node in either node map.
        aliasToName[StringTable.vqk(2070982241)] = StringTable.vqk(2071123847);
        aliasToName[StringTable.vqk(2070982159)] = StringTable.vqk(2071123847);
        // TypeGroupE aync through ayng each take six aliases and one node. aynh, after them, has
        // three aliases.
        aliasToName[StringTable.vqk(2070982197)] = StringTable.vqk(2070982620);
        aliasToName[StringTable.vqk(2070982651)] = StringTable.vqk(2070982620);
        aliasToName[StringTable.vqk(2070982627)] = StringTable.vqk(2070982620);
        aliasToName[StringTable.vqk(2070982537)] = StringTable.vqk(2070982620);
        aliasToName[StringTable.vqk(2071056604)] = StringTable.vqk(2070982620);
        aliasToName[StringTable.vqk(2070982580)] = StringTable.vqk(2070982620);
        nodeToName[TypeGroupE.aync] = StringTable.vqk(2070982620);
        aliasToName[StringTable.vqk(2070982483)] = StringTable.vqk(2070982520);
        aliasToName[StringTable.vqk(2070982501)] = StringTable.vqk(2070982520);
        aliasToName[StringTable.vqk(2070982403)] = StringTable.vqk(2070982520);
        aliasToName[StringTable.vqk(2070982447)] = StringTable.vqk(2070982520);
        aliasToName[StringTable.vqk(2071056634)] = StringTable.vqk(2070982520);
        aliasToName[StringTable.vqk(2070981832)] = StringTable.vqk(2070982520);
        nodeToName[TypeGroupE.aynd] = StringTable.vqk(2070982520);
        aliasToName[StringTable.vqk(2070981877)] = StringTable.vqk(2070981778);
        aliasToName[StringTable.vqk(2070981823)] = StringTable.vqk(2070981778);
        aliasToName[StringTable.vqk(2070981797)] = StringTable.vqk(2070981778);
        aliasToName[StringTable.vqk(2070981697)] = StringTable.vqk(2070981778);
        aliasToName[StringTable.vqk(2071056614)] = StringTable.vqk(2070981778);
        aliasToName[StringTable.vqk(2070981730)] = StringTable.vqk(2070981778);
        nodeToName[TypeGroupE.ayne] = StringTable.vqk(2070981778);
        aliasToName[StringTable.vqk(2070981647)] = StringTable.vqk(2070981684);
        aliasToName[StringTable.vqk(2070982097)] = StringTable.vqk(2070981684);
        aliasToName[StringTable.vqk(2070982143)] = StringTable.vqk(2070981684);
        aliasToName[StringTable.vqk(2070982043)] = StringTable.vqk(2070981684);
        aliasToName[StringTable.vqk(2071056514)] = StringTable.vqk(2070981684);
        aliasToName[StringTable.vqk(2070982020)] = StringTable.vqk(2070981684);
        nodeToName[TypeGroupE.aynf] = StringTable.vqk(2070981684);
        aliasToName[StringTable.vqk(2070982049)] = StringTable.vqk(2070981966);
        aliasToName[StringTable.vqk(2070981995)] = StringTable.vqk(2070981966);
        aliasToName[StringTable.vqk(2070981905)] = StringTable.vqk(2070981966);
        aliasToName[StringTable.vqk(2070981949)] = StringTable.vqk(2070981966);
        aliasToName[StringTable.vqk(2071056558)] = StringTable.vqk(2070981966);
        aliasToName[StringTable.vqk(2070981342)] = StringTable.vqk(2070981966);
        nodeToName[TypeGroupE.ayng] = StringTable.vqk(2070981966);
        aliasToName[StringTable.vqk(2070981371)] = StringTable.vqk(2071051012);
        aliasToName[StringTable.vqk(2070981351)] = StringTable.vqk(2071051012);
        aliasToName[StringTable.vqk(2071056458)] = StringTable.vqk(2071051012);
        nodeToName[TypeGroupE.aynh] = StringTable.vqk(2071051012);
        // TypeGroupE ayni through aynl each take three aliases and one node.
        aliasToName[StringTable.vqk(2070981254)] = StringTable.vqk(2070981293);
        aliasToName[StringTable.vqk(2070981199)] = StringTable.vqk(2070981293);
        aliasToName[StringTable.vqk(2071037513)] = StringTable.vqk(2070981293);
        nodeToName[TypeGroupE.ayni] = StringTable.vqk(2070981293);
        aliasToName[StringTable.vqk(2070981225)] = StringTable.vqk(2070981140);
        aliasToName[StringTable.vqk(2070981174)] = StringTable.vqk(2070981140);
        aliasToName[StringTable.vqk(2071037547)] = StringTable.vqk(2070981140);
        nodeToName[TypeGroupE.aynj] = StringTable.vqk(2070981140);
        aliasToName[StringTable.vqk(2070981584)] = StringTable.vqk(2070981631);
        aliasToName[StringTable.vqk(2070981529)] = StringTable.vqk(2070981631);
        aliasToName[StringTable.vqk(2071037461)] = StringTable.vqk(2070981631);
        nodeToName[TypeGroupE.aynk] = StringTable.vqk(2070981631);
        aliasToName[StringTable.vqk(2070981563)] = StringTable.vqk(2070981542);
        aliasToName[StringTable.vqk(2070981440)] = StringTable.vqk(2070981542);
        aliasToName[StringTable.vqk(2071037495)] = StringTable.vqk(2070981542);
        nodeToName[TypeGroupE.aynl] = StringTable.vqk(2070981542);
        // Five consecutive names with two aliases each, none of which gets a node in this
        // constructor. Each alias still resolves to its name through aliasToName.
        aliasToName[StringTable.vqk(2070981474)] = StringTable.vqk(2070981393);
        aliasToName[StringTable.vqk(2070981381)] = StringTable.vqk(2070981393);
        aliasToName[StringTable.vqk(2070981417)] = StringTable.vqk(2070980818);
        aliasToName[StringTable.vqk(2070980804)] = StringTable.vqk(2070980818);
        aliasToName[StringTable.vqk(2070980846)] = StringTable.vqk(2070980755);
        aliasToName[StringTable.vqk(2070980741)] = StringTable.vqk(2070980755);
        aliasToName[StringTable.vqk(2070980783)] = StringTable.vqk(2070980688);
        aliasToName[StringTable.vqk(2070980730)] = StringTable.vqk(2070980688);
        aliasToName[StringTable.vqk(2070980716)] = StringTable.vqk(2070980625);
        aliasToName[StringTable.vqk(2070980667)] = StringTable.vqk(2070980625);
        // ConstantsE alhb and alhc take four aliases each, and ConstantsF anhr and anhs take six
        // each. Each has a single node and a matching reverse entry.
        aliasToName[StringTable.vqk(2071034123)] = StringTable.vqk(2071118754);
        aliasToName[StringTable.vqk(2071034171)] = StringTable.vqk(2071118754);
        aliasToName[StringTable.vqk(2071051047)] = StringTable.vqk(2071118754);
        aliasToName[StringTable.vqk(2070980653)] = StringTable.vqk(2071118754);
        nodeToName[ConstantsE.alhb] = StringTable.vqk(2071118754);
        aliasToName[StringTable.vqk(2071034204)] = StringTable.vqk(2071118685);
        aliasToName[StringTable.vqk(2071030143)] = StringTable.vqk(2071118685);
        aliasToName[StringTable.vqk(2071050476)] = StringTable.vqk(2071118685);
        aliasToName[StringTable.vqk(2070981077)] = StringTable.vqk(2071118685);
        nodeToName[ConstantsE.alhc] = StringTable.vqk(2071118685);
        aliasToName[StringTable.vqk(2070981107)] = StringTable.vqk(2071118698);
        aliasToName[StringTable.vqk(2071057082)] = StringTable.vqk(2071118698);
        aliasToName[StringTable.vqk(2071050319)] = StringTable.vqk(2071118698);
        aliasToName[StringTable.vqk(2071050337)] = StringTable.vqk(2071118698);
        aliasToName[StringTable.vqk(2070981016)] = StringTable.vqk(2071118698);
        aliasToName[StringTable.vqk(2070981055)] = StringTable.vqk(2071118698);
        nodeToName[ConstantsF.anhr] = StringTable.vqk(2071118698);
        aliasToName[StringTable.vqk(2070980939)] = StringTable.vqk(2071118648);
        aliasToName[StringTable.vqk(2071056988)] = StringTable.vqk(2071118648);
        aliasToName[StringTable.vqk(2071050288)] = StringTable.vqk(2071118648);
        aliasToName[StringTable.vqk(2071050698)] = StringTable.vqk(2071118648);
        aliasToName[StringTable.vqk(2070980976)] = StringTable.vqk(2071118648);
        aliasToName[StringTable.vqk(2070980887)] = StringTable.vqk(2071118648);
        nodeToName[ConstantsF.anhs] = StringTable.vqk(2071118648);
        // The two dnz nodes each have a single alias, so only one alias string besides the name
        // itself leads to each.
        aliasToName[StringTable.vqk(2071037905)] = StringTable.vqk(2070980899);
        nodeToName[dnz.aapd] = StringTable.vqk(2070980899);
        aliasToName[StringTable.vqk(2071037893)] = StringTable.vqk(2070984407);
        nodeToName[dnz.aapb] = StringTable.vqk(2070984407);
        // Reverse table. Every name that nodeToName uses gets one entry here, and five more names
        // that nodeToName never yields also point at ConstantTypes.rgz. Keys are compared without
        // regard to case, like the alias keys.
        nameToNode[StringTable.vqk(2071027220)] = ConstantTypes.rgr;
        nameToNode[StringTable.vqk(2071027242)] = ConstantTypes.rgs;
        nameToNode[StringTable.vqk(2071027654)] = ConstantTypes.rgt;
        nameToNode[StringTable.vqk(2071027703)] = ConstantTypes.rgu;
        nameToNode[StringTable.vqk(2071027610)] = ConstantTypes.rhd;
        nameToNode[StringTable.vqk(2071027599)] = ConstantTypes.rha;
        nameToNode[StringTable.vqk(2071027632)] = ConstantTypes.rhb;
        nameToNode[StringTable.vqk(2071027621)] = ConstantTypes.rhc;
        nameToNode[StringTable.vqk(2071027534)] = ConstantTypes.rhe;
        nameToNode[StringTable.vqk(2071027572)] = ConstantTypes.rhf;
        nameToNode[StringTable.vqk(2071027474)] = CatalogNodes.badx;
        nameToNode[StringTable.vqk(2071027460)] = CatalogNodes.bady;
        nameToNode[StringTable.vqk(2071027502)] = CatalogNodes.badz;
        nameToNode[StringTable.vqk(2071026896)] = CatalogNodes.baea;
        // These six keys all map to ConstantTypes.rgz. Dictionary values may repeat, so this is
        // many-to-one, and of these names only the first is what nodeToName returns for rgz.
        nameToNode[StringTable.vqk(2071026923)] = ConstantTypes.rgz;
        nameToNode[StringTable.vqk(2071026840)] = ConstantTypes.rgz;
        nameToNode[StringTable.vqk(2071026700)] = ConstantTypes.rgz;
        nameToNode[StringTable.vqk(2071027116)] = ConstantTypes.rgz;
        nameToNode[StringTable.vqk(2071026380)] = ConstantTypes.rgz;
        nameToNode[StringTable.vqk(2071026284)] = ConstantTypes.rgz;
        nameToNode[StringTable.vqk(2071026572)] = ConstantsH.rnr;
        nameToNode[StringTable.vqk(2071026615)] = ConstantsH.rnq;
        nameToNode[StringTable.vqk(2071026526)] = ConstantsH.rns;
        // Of the two nodes sharing this name, bbwd is chosen. No entry in this table points at
        // ConstantsA.anjl, and the same is true of anjc, anjd, anje, anjm and ConstantsH.rnu.
        nameToNode[StringTable.vqk(2071025813)] = ConstantsC.bbwd;
        nameToNode[StringTable.vqk(2071025772)] = CatalogNodes.badl;
        nameToNode[StringTable.vqk(2071026166)] = CatalogNodes.badm;
        nameToNode[StringTable.vqk(2071026040)] = CatalogNodes.badn;
        nameToNode[StringTable.vqk(2070980290)] = CatalogNodes.bado;
        nameToNode[StringTable.vqk(2070980170)] = CatalogNodes.badp;
        nameToNode[StringTable.vqk(2070980117)] = CatalogNodes.CatalogEntry59;
        nameToNode[StringTable.vqk(2070980564)] = CatalogNodes.badr;
        nameToNode[StringTable.vqk(2070980503)] = CatalogNodes.bads;
        // bbuq is chosen over ConstantsH.rnu for their shared name, so looking the name up always
        // yields bbuq.
        nameToNode[StringTable.vqk(2070980420)] = ConstantsC.bbuq;
        nameToNode[StringTable.vqk(2070979785)] = ConstantsC.bbuu;
        nameToNode[StringTable.vqk(2070979663)] = ConstantsC.bbuv;
        nameToNode[StringTable.vqk(2070980045)] = ConstantsC.bbuw;
        nameToNode[StringTable.vqk(2070979907)] = ConstantsC.bbux;
        nameToNode[StringTable.vqk(2070979268)] = ConstantsH.rnv;
        nameToNode[StringTable.vqk(2070979236)] = CatalogNodes.badt;
        nameToNode[StringTable.vqk(2070979097)] = CatalogNodes.badu;
        nameToNode[StringTable.vqk(2070979538)] = CatalogNodes.badv;
        nameToNode[StringTable.vqk(2070979479)] = CatalogNodes.badw;
        nameToNode[StringTable.vqk(2070979328)] = dmu.aahg;
        nameToNode[StringTable.vqk(2070978736)] = dmu.aahh;
        nameToNode[StringTable.vqk(2070979038)] = dmu.aahi;
        nameToNode[StringTable.vqk(2070978884)] = dmu.aahj;
        nameToNode[StringTable.vqk(2070982370)] = dmu.aahk;
        nameToNode[StringTable.vqk(2070982620)] = TypeGroupE.aync;
        nameToNode[StringTable.vqk(2070982520)] = TypeGroupE.aynd;
        nameToNode[StringTable.vqk(2070981778)] = TypeGroupE.ayne;
        nameToNode[StringTable.vqk(2070981684)] = TypeGroupE.aynf;
        nameToNode[StringTable.vqk(2070981966)] = TypeGroupE.ayng;
        nameToNode[StringTable.vqk(2071051012)] = TypeGroupE.aynh;
        nameToNode[StringTable.vqk(2070981293)] = TypeGroupE.ayni;
        nameToNode[StringTable.vqk(2070981140)] = TypeGroupE.aynj;
        nameToNode[StringTable.vqk(2070981631)] = TypeGroupE.aynk;
        nameToNode[StringTable.vqk(2070981542)] = TypeGroupE.aynl;
        nameToNode[StringTable.vqk(2071118754)] = ConstantsE.alhb;
        nameToNode[StringTable.vqk(2071118685)] = ConstantsE.alhc;
        nameToNode[StringTable.vqk(2071118698)] = ConstantsF.anhr;
        nameToNode[StringTable.vqk(2071118648)] = ConstantsF.anhs;
        nameToNode[StringTable.vqk(2070980899)] = dnz.aapd;
        nameToNode[StringTable.vqk(2070984407)] = dnz.aapb;
        // Calls to agfe start only after all three maps hold their entries, so anything agfe reads
        // from them sees the complete set. These five fixed names pass true as the last argument.
        // Two pass a node from NodeDefinitions and three pass null.
        agfe(StringTable.vqk(2071129624), NodeDefinitions.ThirdChild, true);
        // The cast gives the null literal the static type DataNode, which fixes which agfe
        // signature the call binds to.
        agfe(StringTable.vqk(2071062520), (DataNode)null, true);
        agfe(StringTable.vqk(2071062381), (DataNode)null, true);
        agfe(StringTable.vqk(2071037930), NodeDefinitions.FourthChild, true);
        agfe(StringTable.vqk(2071061566), (DataNode)null, true);
        // Each Sink in Sink.kaf.Values is passed to agfe with its Name, the node from bjqt, and
        // false. Reading Sink.kaf here first runs Sink's static initialization if it has not yet
        // run. bjqt is called once per sink during this constructor, so an exception from it fails
        // NameRegistry's initialization.
        foreach (Sink sink in Sink.kaf.Values) {
            agfe(sink.Name, sink.bjqt(), false);
        }
        // Works like the sink loop, for each cdh in cdh.ueg.Values, with the node taken from bkyv.
        // These entries go to agfe last, after the fixed names and all sinks.
        foreach (cdh extension in cdh.ueg.Values) {
            agfe(extension.Name, extension.bkyv(), false);
        }
    }
}
