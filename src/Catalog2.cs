/// <summary>
/// Static table of DataNode identifiers. Most members alias nodes in ConstantTypes or Resources2
/// directly. RootNode, Group and Sigma branch off existing nodes under names from the string table,
/// and RootChild, RootSibling and GroupChild branch one level below RootNode and Group. Static
/// readonly fields initialize in text order, so RootNode and Group must stay above the fields that
/// branch from them; otherwise those fields would call Branch on null while the type initializes.
/// The class is abstract and only serves as a holder of these fields.
/// </summary>
internal abstract class Catalog2 {
    public static readonly DataNode Alpha = ConstantTypes.Node03;
    public static readonly DataNode Beta = ConstantTypes.Node04;
    public static readonly DataNode Gamma = ConstantTypes.Node05;
    public static readonly DataNode Delta = ConstantTypes.Node06;
    public static readonly DataNode Epsilon = ConstantTypes.Node07;
    public static readonly DataNode Zeta = ConstantTypes.Node08;
    public static readonly DataNode Eta = ConstantTypes.Node12;
    public static readonly DataNode Theta = ConstantTypes.Node13;
    public static readonly DataNode Iota = ConstantTypes.Node14;
    public static readonly DataNode Kappa = ConstantTypes.Node15;
    public static readonly DataNode Lambda = ConstantTypes.Node11;
    public static readonly DataNode RootNode = Resources2.GroupF.Branch(StringTable.Get(2071172132));
    public static readonly DataNode RootChild = RootNode.Branch(StringTable.Get(2071172274));
    public static readonly DataNode RootSibling = RootNode.Branch(StringTable.Get(2071172162));
    public static readonly DataNode Mu = Resources2.GroupFChild2;
    public static readonly DataNode Nu = Resources2.GroupFChild2A;
    public static readonly DataNode Xi = Resources2.GroupFChild2B;
    public static readonly DataNode Omicron = Resources2.GroupFChild2C;
    public static readonly DataNode Pi = Resources2.GroupFChild2D;
    public static readonly DataNode Group = ConstantTypes.Node09.Branch(StringTable.Get(2071172153));
    public static readonly DataNode GroupChild = Group.Branch(StringTable.Get(2071172170));
    public static readonly DataNode Sigma = ConstantTypes.Node10.Branch(StringTable.Get(2071172447));

    // Identifiers read elsewhere that the table did not hold; each stands as its own
    // identifier named after the table and member.
    public static readonly DataNode Ampy = new DataNode(nameof(Catalog2) + "." + nameof(Ampy));
    public static readonly DataNode Amqi = new DataNode(nameof(Catalog2) + "." + nameof(Amqi));
}
