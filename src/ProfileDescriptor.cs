/*
 * Defines sixteen fixed parameter profiles, each made of an id, a hash length, a width, a chain
 * count, a left shift, a signature length and a digest node. Profiles 1 to 8 take
 * CatalogNodes.Primary, and 9 to 16 repeat the same numbers with CatalogNodes.Secondary, so
 * profile n and profile n + 8 differ only in id and digest node. profilesById indexes all sixteen
 * by ID when the type initializes.
 */
using System.Collections.Generic;

internal sealed class ProfileDescriptor
{
    private readonly int id;
    private readonly int hashLength;
    private readonly int width;
    private readonly int chainCount;
    private readonly int leftShift;
    private readonly uint signatureLength;
    private readonly DataNode digestNode;

    /// <summary>
    /// Values are stored as given, with no range or consistency checks.
    /// </summary>
    internal ProfileDescriptor(int id, int hashLength, int width, int chainCount, int leftShift, uint signatureLength, DataNode digestNode)
    {
        this.id = id;
        this.hashLength = hashLength;
        this.width = width;
        this.chainCount = chainCount;
        this.leftShift = leftShift;
        this.signatureLength = signatureLength;
        this.digestNode = digestNode;
    }

    /// <summary>
    /// In each group the first four profiles use hash length 32 and the last four use 24. Width
    /// doubles 1, 2, 4, 8 while chain count, left shift and signature length fall: Profile1 has 265
    /// chains, shift 7 and length 8516, and Profile4 has 34, 0 and 1124.
    /// </summary>
    public static ProfileDescriptor Profile1 = new ProfileDescriptor(1, 32, 1, 265, 7, 8516u, CatalogNodes.Primary);
    public static ProfileDescriptor Profile2 = new ProfileDescriptor(2, 32, 2, 133, 6, 4292u, CatalogNodes.Primary);
    public static ProfileDescriptor Profile3 = new ProfileDescriptor(3, 32, 4, 67, 4, 2180u, CatalogNodes.Primary);
    public static ProfileDescriptor Profile4 = new ProfileDescriptor(4, 32, 8, 34, 0, 1124u, CatalogNodes.Primary);
    public static ProfileDescriptor Profile5 = new ProfileDescriptor(5, 24, 1, 200, 8, 5436u, CatalogNodes.Primary);
    public static ProfileDescriptor Profile6 = new ProfileDescriptor(6, 24, 2, 101, 6, 2940u, CatalogNodes.Primary);
    public static ProfileDescriptor Profile7 = new ProfileDescriptor(7, 24, 4, 51, 4, 1500u, CatalogNodes.Primary);
    public static ProfileDescriptor Profile8 = new ProfileDescriptor(8, 24, 8, 26, 0, 1020u, CatalogNodes.Primary);
    public static ProfileDescriptor Profile9 = new ProfileDescriptor(9, 32, 1, 265, 7, 8516u, CatalogNodes.Secondary);
    public static ProfileDescriptor Profile10 = new ProfileDescriptor(10, 32, 2, 133, 6, 4292u, CatalogNodes.Secondary);
    public static ProfileDescriptor Profile11 = new ProfileDescriptor(11, 32, 4, 67, 4, 2180u, CatalogNodes.Secondary);
    public static ProfileDescriptor Profile12 = new ProfileDescriptor(12, 32, 8, 34, 0, 1124u, CatalogNodes.Secondary);
    public static ProfileDescriptor Profile13 = new ProfileDescriptor(13, 24, 1, 200, 8, 5436u, CatalogNodes.Secondary);
    public static ProfileDescriptor Profile14 = new ProfileDescriptor(14, 24, 2, 101, 6, 2940u, CatalogNodes.Secondary);
    public static ProfileDescriptor Profile15 = new ProfileDescriptor(15, 24, 4, 51, 4, 1500u, CatalogNodes.Secondary);
    public static ProfileDescriptor Profile16 = new ProfileDescriptor(16, 24, 8, 26, 0, 1020u, CatalogNodes.Secondary);

    /// <summary>
    /// Static fields initialize in textual order, so this dictionary must stay below the profiles,
    /// or it would read ID from null. A repeated ID makes Add throw during type initialization.
    /// </summary>
    private static Dictionary<int, ProfileDescriptor> profilesById = new Dictionary<int, ProfileDescriptor>
    {
        { Profile1.ID, Profile1 },
        { Profile2.ID, Profile2 },
        { Profile3.ID, Profile3 },
        { Profile4.ID, Profile4 },
        { Profile5.ID, Profile5 },
        { Profile6.ID, Profile6 },
        { Profile7.ID, Profile7 },
        { Profile8.ID, Profile8 },
        { Profile9.ID, Profile9 },
        { Profile10.ID, Profile10 },
        { Profile11.ID, Profile11 },
        { Profile12.ID, Profile12 },
        { Profile13.ID, Profile13 },
        { Profile14.ID, Profile14 },
        { Profile15.ID, Profile15 },
        { Profile16.ID, Profile16 },
    };

    public int ID => id;
}
