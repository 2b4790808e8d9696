using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal abstract class Profile2
{
    /// <summary>
    /// Static fields initialize in textual order, so RootKey must stay above every field that
    /// branches from it; moved lower, it would still be null when the children call Branch.
    /// </summary>
    public static readonly DataNode RootKey = new DataNode(StringTable.Get(2071190893));

    public static readonly DataNode ChildKeyX = RootKey.Branch(StringTable.Get(2071190807));

    public static readonly DataNode ChildKey2 = RootKey.Branch(StringTable.Get(2071190787));

    public static readonly DataNode ChildKeyZ = RootKey.Branch(StringTable.Get(2071190847));

    public static readonly DataNode ChildKey4 = RootKey.Branch(StringTable.Get(2071190827));

    public static readonly DataNode ChildKeyBeta = RootKey.Branch(StringTable.Get(2071190823));

    public static readonly DataNode ChildKey6 = RootKey.Branch(StringTable.Get(2071190227));

    public static readonly DataNode ChildKey7 = RootKey.Branch(StringTable.Get(2071190223));

    public static readonly DataNode ChildKey8 = RootKey.Branch(StringTable.Get(2071190267));

    public static readonly DataNode ChildKey9 = RootKey.Branch(StringTable.Get(2071190263));

    public static readonly DataNode ChildKey10 = RootKey.Branch(StringTable.Get(2071190243));

    public static readonly DataNode ChildKey11 = RootKey.Branch(StringTable.Get(2071190175));

    public static readonly DataNode ChildKey12 = RootKey.Branch(StringTable.Get(2071190155));

    public static readonly DataNode ChildKey13 = RootKey.Branch(StringTable.Get(2071190151));

    public static readonly DataNode ChildKey14 = RootKey.Branch(StringTable.Get(2071190195));

    public static readonly DataNode ChildKey15 = RootKey.Branch(StringTable.Get(2071190191));

    public static readonly DataNode ChildKey16 = RootKey.Branch(StringTable.Get(2071190107));

    public static readonly DataNode ChildKey17 = RootKey.Branch(StringTable.Get(2071190103));

    public static readonly DataNode ChildKey18 = RootKey.Branch(StringTable.Get(2071190083));

    public static readonly DataNode ChildKey19 = RootKey.Branch(StringTable.Get(2071190143));

    public static readonly DataNode ChildKey20 = RootKey.Branch(StringTable.Get(2071190123));

    public static readonly DataNode ChildKey21 = RootKey.Branch(StringTable.Get(2071190119));

    public static readonly DataNode ChildKey22 = RootKey.Branch(StringTable.Get(2071190035));

    public static readonly DataNode ChildKey23 = RootKey.Branch(StringTable.Get(2071190031));

    public static readonly DataNode ChildKey24 = RootKey.Branch(StringTable.Get(2071190075));

    public static readonly DataNode ChildKey25 = RootKey.Branch(StringTable.Get(2071190071));

    public static readonly DataNode ChildKey26 = RootKey.Branch(StringTable.Get(2071190051));

    public static readonly DataNode ChildKey27 = RootKey.Branch(StringTable.Get(2071190492));

    public static readonly DataNode ChildKey28 = RootKey.Branch(StringTable.Get(2071190473));

    public static readonly DataNode ChildKey29 = RootKey.Branch(StringTable.Get(2071190522));

    public static readonly DataNode ChildKey30 = RootKey.Branch(StringTable.Get(2071190516));

    public static readonly DataNode ChildKey31 = RootKey.Branch(StringTable.Get(2071190498));

    public static readonly DataNode ChildKey32 = RootKey.Branch(StringTable.Get(2071190424));

    public static readonly DataNode ChildKey33 = RootKey.Branch(StringTable.Get(2071190420));

    /// <summary>
    /// GroupKeyE is declared before GroupEntry1 to GroupEntry13 for the same ordering reason; keep
    /// the group parent above its entries.
    /// </summary>
    public static readonly DataNode GroupKeyE = RootKey.Branch(StringTable.Get(2071190400));

    public static readonly DataNode ChildKey35 = RootKey.Branch(StringTable.Get(2071190460));

    /// <summary>
    /// SecondRootKey and ThirdRootKey are built directly rather than branched, so they form
    /// separate roots outside RootKey.
    /// </summary>
    public static readonly DataNode SecondRootKey = new DataNode(StringTable.Get(2071190446));

    public static readonly DataNode ThirdRootKey = new DataNode(StringTable.Get(2071190356));

    public static readonly DataNode GroupEntry1 = GroupKeyE.Branch(StringTable.Get(2071172322));

    public static readonly DataNode GroupEntry2 = GroupKeyE.Branch(StringTable.Get(2071172274));

    public static readonly DataNode GroupEntry3 = GroupKeyE.Branch(StringTable.Get(2071172250));

    public static readonly DataNode GroupEntry4 = GroupKeyE.Branch(StringTable.Get(2071172240));

    public static readonly DataNode GroupEntry5 = GroupKeyE.Branch(StringTable.Get(2071172238));

    public static readonly DataNode GroupEntry6 = GroupKeyE.Branch(StringTable.Get(2071172228));

    public static readonly DataNode GroupEntry7 = GroupKeyE.Branch(StringTable.Get(2071190384));

    public static readonly DataNode GroupEntry8 = GroupKeyE.Branch(StringTable.Get(2071190382));

    public static readonly DataNode GroupEntry9 = GroupKeyE.Branch(StringTable.Get(2071190372));

    public static readonly DataNode GroupEntry10 = GroupKeyE.Branch(StringTable.Get(2071190290));

    public static readonly DataNode GroupEntry11 = GroupKeyE.Branch(StringTable.Get(2071190280));

    public static readonly DataNode GroupEntry12 = GroupKeyE.Branch(StringTable.Get(2071190278));

    public static readonly DataNode GroupEntry13 = GroupKeyE.Branch(StringTable.Get(2071190333));

    public static readonly DataNode ChildKey36 = RootKey.Branch(StringTable.Get(2071190312));

    public static readonly DataNode ChildKey37 = RootKey.Branch(StringTable.Get(2071190310));

    public static readonly DataNode ChildKey38 = RootKey.Branch(StringTable.Get(2071189714));

    public static readonly DataNode ChildKey39 = RootKey.Branch(StringTable.Get(2071189710));

    /// <summary>
    /// GroupKeyZ must stay above GroupZEntry1, which branches from it during the same static
    /// initialization pass.
    /// </summary>
    public static readonly DataNode GroupKeyZ = RootKey.Branch(StringTable.Get(2071189754));

    /// <summary>
    /// This reuses the child name of GroupEntry2 but branches from GroupKeyZ, so the same name sits
    /// under a different parent.
    /// </summary>
    public static readonly DataNode GroupZEntry1 = GroupKeyZ.Branch(StringTable.Get(2071172274));

    public static readonly DataNode ChildKey40 = RootKey.Branch(StringTable.Get(2071189744));

    public static readonly DataNode ChildKey41 = RootKey.Branch(StringTable.Get(2071189742));

    public static readonly DataNode ChildKey42 = RootKey.Branch(StringTable.Get(2071189732));

    public static readonly DataNode ChildKey43 = RootKey.Branch(StringTable.Get(2071189650));

    public static readonly DataNode ChildKey44 = RootKey.Branch(StringTable.Get(2071189640));

    public static readonly DataNode ChildKey45 = RootKey.Branch(StringTable.Get(2071189638));

    public static readonly DataNode ChildKey46 = RootKey.Branch(StringTable.Get(2071189692));

    public static readonly DataNode ChildKey47 = RootKey.Branch(StringTable.Get(2071189674));

    public static readonly DataNode ChildKey48 = RootKey.Branch(StringTable.Get(2071189664));

    public static readonly DataNode ChildKey49 = RootKey.Branch(StringTable.Get(2071189598));
}
