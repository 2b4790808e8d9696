/// <summary>
/// Well-known object identifiers built from a shared branch prefix.
/// </summary>
internal sealed partial class OidConstants2 : DataNode
{
    /// <summary>
    /// Branch prefix shared by the numbered entries, taken from a branch of Resources2.GroupF.
    /// Static initializers run in text order, so this field must stay above every field that uses
    /// it. If it came later it would still be null when they run, and string.Concat would treat it
    /// as empty, silently dropping the prefix.
    /// </summary>
    private static readonly string BranchPrefix = Resources2.GroupF.Branch(StringTable.Get(2071172170)).GetId();

    /// <summary>
    /// Built from another extension identifier's string rather than from the branch prefix.
    /// </summary>
    public static readonly OidConstants2 RootOid = new OidConstants2(string.Concat(ExtensionTable.ExtensionIdentifier21.GetIdString(), StringTable.Get(2071157430)));
    /// <summary>
    /// Each numbered entry appends its own suffix from the string table to the branch prefix, and
    /// the lookup happens once, at type initialization. If any lookup throws, the type initializer
    /// fails, and every later use of the type raises TypeInitializationException.
    /// </summary>
    public static readonly OidConstants2 OidEntryOne = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071188910)));
    public static readonly OidConstants2 OidEntryTwo = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071188903)));
    public static readonly OidConstants2 OidEntryThree = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071188858)));
    public static readonly OidConstants2 OidEntryFour = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071188851)));
    public static readonly OidConstants2 OidEntryFive = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071188840)));
    public static readonly OidConstants2 OidEntrySix = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071143694)));
    public static readonly OidConstants2 OidEntrySeven = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071143687)));
    public static readonly OidConstants2 OidEntryEight = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071143740)));
    public static readonly OidConstants2 OidEntryNine = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071143733)));
    public static readonly OidConstants2 OidEntryTen = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071143714)));
    public static readonly OidConstants2 OidEntryEleven = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071143128)));
    public static readonly OidConstants2 OidEntryTwelve = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071143126)));
    public static readonly OidConstants2 OidEntryThirteen = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071143116)));
    public static readonly OidConstants2 OidEntryFourteen = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071143162)));
    public static readonly OidConstants2 OidEntryFifteen = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071143152)));
    public static readonly OidConstants2 OidEntrySixteen = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071159742)));
    public static readonly OidConstants2 OidEntrySeventeen = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071159732)));
    public static readonly OidConstants2 OidEntryEighteen = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071157423)));
    public static readonly OidConstants2 OidEntryNineteen = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071157413)));
    public static readonly OidConstants2 OidEntryTwenty = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071159664)));
    public static readonly OidConstants2 OidEntryTwentyOne = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071159662)));
    public static readonly OidConstants2 OidEntryTwentyTwo = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071159558)));
    public static readonly OidConstants2 OidEntryTwentyThree = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071159006)));
    public static readonly OidConstants2 OidEntryTwentyFour = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071157331)));
    public static readonly OidConstants2 OidEntryTwentyFive = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071157321)));
    public static readonly OidConstants2 OidEntryTwentySix = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071157319)));
    public static readonly OidConstants2 OidEntryTwentySeven = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071157373)));
    public static readonly OidConstants2 OidEntryTwentyEight = new OidConstants2(string.Concat(BranchPrefix, StringTable.Get(2071157355)));

    /// <summary>
    /// These identifiers stand on their own and do not use the branch prefix.
    /// </summary>
    public static readonly OidConstants2 BaseOidAlpha = new OidConstants2(StringTable.Get(2071157345));
    public static readonly OidConstants2 BaseOidBeta = new OidConstants2(StringTable.Get(2071157250));
    public static readonly OidConstants2 BaseOidGamma = new OidConstants2(StringTable.Get(2071157301));
    public static readonly OidConstants2 BaseOidDelta = new OidConstants2(StringTable.Get(2071157718));
    public static readonly OidConstants2 BaseOidEpsilon = new OidConstants2(StringTable.Get(2071157752));
    public static readonly OidConstants2 BaseOidZeta = new OidConstants2(StringTable.Get(2071157730));
    public static readonly OidConstants2 BaseOidEta = new OidConstants2(StringTable.Get(2071157652));
    public static readonly OidConstants2 BaseOidTheta = new OidConstants2(StringTable.Get(2071157694));
    public static readonly OidConstants2 BaseOidIota = new OidConstants2(StringTable.Get(2071157664));
    public static readonly OidConstants2 BaseOidKappa = new OidConstants2(StringTable.Get(2071157578));

    /// <summary>
    /// Each alias refers to the same instance as its target, not to a copy, so comparing references
    /// between an alias and its target succeeds. Aliases must stay below their targets, or they
    /// would pick up null during initialization.
    /// </summary>
    public static readonly OidConstants2 AliasOidOne = OidEntryOne;
    public static readonly OidConstants2 AliasOidTwo = OidEntryTwo;
    public static readonly OidConstants2 AliasOidThree = OidEntryThree;
    public static readonly OidConstants2 AliasOidFour = OidEntryFour;
    public static readonly OidConstants2 AliasOidFive = OidEntryFive;
    public static readonly OidConstants2 AliasOidSix = OidEntrySix;
    public static readonly OidConstants2 AliasOidSeven = OidEntrySeven;
    public static readonly OidConstants2 AliasOidEight = OidEntryEight;
    public static readonly OidConstants2 AliasOidNine = OidEntryNine;
    /// <summary>
    /// The last two aliases point into the standalone group rather than to the numbered entries.
    /// </summary>
    public static readonly OidConstants2 AliasOidTen = BaseOidAlpha;
    public static readonly OidConstants2 AliasOidEleven = BaseOidBeta;

    /// <summary>
    /// Hands the identifier text to the DataNode base constructor.
    /// </summary>
    public OidConstants2(string identifier)
        : base(identifier)
    {
    }
}
