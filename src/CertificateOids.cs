/// <summary>
/// Builds a fixed tree of DataNode identifiers once, when the type is initialized: Standard hangs
/// from Root, Organization from Standard, six nodes including Extension from Organization, and
/// FirstExtension from Extension.
/// </summary>
internal abstract class CertificateOids {
    public static readonly DataNode Root = new DataNode(StringTable.Get(2071143591));
    /// <summary>
    /// Each field branches from a field declared above it, and static initializers run in textual
    /// order, so reordering these lines would leave a parent null.
    /// </summary>
    public static readonly DataNode Standard = Root.Branch(StringTable.Get(2071172322));
    public static readonly DataNode Organization = Standard.Branch(StringTable.Get(2071172322));
    public static readonly DataNode Identified = Organization.Branch(StringTable.Get(2071172322));
    public static readonly DataNode Signature = Organization.Branch(StringTable.Get(2071172274));
    public static readonly DataNode Encryption = Organization.Branch(StringTable.Get(2071172170));
    public static readonly DataNode Hash = Organization.Branch(StringTable.Get(2071172162));
    public static readonly DataNode Agreement = Organization.Branch(StringTable.Get(2071172218));
    public static readonly DataNode Extension = Organization.Branch(StringTable.Get(2071172210));
    public static readonly DataNode FirstExtension = Extension.Branch(StringTable.Get(2071172322));
}
