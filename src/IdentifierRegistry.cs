/// <summary>
/// An abstract holder of static DataNode identifiers: RegistryRoot is built from a StringTable
/// string, and RegistryIdentifier01 to RegistryIdentifier38 are each derived from it by Branch with
/// their own string. Static field initializers run in textual order, so RegistryRoot must stay
/// declared first. If a branch were moved above it, Branch would be called on a null root when the
/// type initializes.
/// </summary>
internal abstract class IdentifierRegistry
{
    public static readonly DataNode RegistryRoot = new DataNode(StringTable.Get(2071153935));
    public static readonly DataNode RegistryIdentifier01 = RegistryRoot.Branch(StringTable.Get(2071153969));
    public static readonly DataNode RegistryIdentifier02 = RegistryRoot.Branch(StringTable.Get(2071153955));
    public static readonly DataNode RegistryIdentifier03 = RegistryRoot.Branch(StringTable.Get(2071153361));
    public static readonly DataNode RegistryIdentifier04 = RegistryRoot.Branch(StringTable.Get(2071153347));
    public static readonly DataNode RegistryIdentifier05 = RegistryRoot.Branch(StringTable.Get(2071153405));
    public static readonly DataNode RegistryIdentifier06 = RegistryRoot.Branch(StringTable.Get(2071153391));
    public static readonly DataNode RegistryIdentifier07 = RegistryRoot.Branch(StringTable.Get(2071153305));
    public static readonly DataNode RegistryIdentifier08 = RegistryRoot.Branch(StringTable.Get(2071153291));
    public static readonly DataNode RegistryIdentifier09 = RegistryRoot.Branch(StringTable.Get(2071153285));
    public static readonly DataNode RegistryIdentifier10 = RegistryRoot.Branch(StringTable.Get(2071153333));
    public static readonly DataNode RegistryIdentifier11 = RegistryRoot.Branch(StringTable.Get(2071153317));
    public static readonly DataNode RegistryIdentifier12 = RegistryRoot.Branch(StringTable.Get(2071153237));
    public static readonly DataNode RegistryIdentifier13 = RegistryRoot.Branch(StringTable.Get(2071153221));
    public static readonly DataNode RegistryIdentifier14 = RegistryRoot.Branch(StringTable.Get(2071153269));
    public static readonly DataNode RegistryIdentifier15 = RegistryRoot.Branch(StringTable.Get(2071153253));
    public static readonly DataNode RegistryIdentifier16 = RegistryRoot.Branch(StringTable.Get(2071153173));
    public static readonly DataNode RegistryIdentifier17 = RegistryRoot.Branch(StringTable.Get(2071153157));
    public static readonly DataNode RegistryIdentifier18 = RegistryRoot.Branch(StringTable.Get(2071153205));
    public static readonly DataNode RegistryIdentifier19 = RegistryRoot.Branch(StringTable.Get(2071153189));
    public static readonly DataNode RegistryIdentifier20 = RegistryRoot.Branch(StringTable.Get(2071153621));
    public static readonly DataNode RegistryIdentifier21 = RegistryRoot.Branch(StringTable.Get(2071153605));
    public static readonly DataNode RegistryIdentifier22 = RegistryRoot.Branch(StringTable.Get(2071153653));
    public static readonly DataNode RegistryIdentifier23 = RegistryRoot.Branch(StringTable.Get(2071153637));
    public static readonly DataNode RegistryIdentifier24 = RegistryRoot.Branch(StringTable.Get(2071153557));
    public static readonly DataNode RegistryIdentifier25 = RegistryRoot.Branch(StringTable.Get(2071153541));
    public static readonly DataNode RegistryIdentifier26 = RegistryRoot.Branch(StringTable.Get(2071153589));
    public static readonly DataNode RegistryIdentifier27 = RegistryRoot.Branch(StringTable.Get(2071153573));
    public static readonly DataNode RegistryIdentifier28 = RegistryRoot.Branch(StringTable.Get(2071153493));
    public static readonly DataNode RegistryIdentifier29 = RegistryRoot.Branch(StringTable.Get(2071153477));
    public static readonly DataNode RegistryIdentifier30 = RegistryRoot.Branch(StringTable.Get(2071153525));
    public static readonly DataNode RegistryIdentifier31 = RegistryRoot.Branch(StringTable.Get(2071153509));
    public static readonly DataNode RegistryIdentifier32 = RegistryRoot.Branch(StringTable.Get(2071153429));
    public static readonly DataNode RegistryIdentifier33 = RegistryRoot.Branch(StringTable.Get(2071153413));
    public static readonly DataNode RegistryIdentifier34 = RegistryRoot.Branch(StringTable.Get(2071153461));
    public static readonly DataNode RegistryIdentifier35 = RegistryRoot.Branch(StringTable.Get(2071153445));
    public static readonly DataNode RegistryIdentifier36 = RegistryRoot.Branch(StringTable.Get(2071152853));
    public static readonly DataNode RegistryIdentifier37 = RegistryRoot.Branch(StringTable.Get(2071152890));
    public static readonly DataNode RegistryIdentifier38 = RegistryRoot.Branch(StringTable.Get(2071152875));
}
