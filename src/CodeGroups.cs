/*
 * Builds four fixed sets of DataNode identifiers once, in the static constructor, before any use
 * of the class. The sets are private and readonly, and no other code in the class changes them.
 */
using System.Collections.Generic;

internal static class CodeGroups
{
    private static readonly HashSet<DataNode> firstGroup;
    private static readonly HashSet<DataNode> secondGroup;
    private static readonly HashSet<DataNode> thirdGroup;
    private static readonly HashSet<DataNode> fourthGroup;

    /// <summary>
    /// Runs once, on first use of the class. Membership in each set relies on DataNode's own
    /// equality and hash code.
    /// </summary>
    static CodeGroups()
    {
        firstGroup = new HashSet<DataNode>();
        secondGroup = new HashSet<DataNode>();
        thirdGroup = new HashSet<DataNode>();
        fourthGroup = new HashSet<DataNode>();

        // Three members. HashSet.Add ignores an entry equal to one already present, so a repeated
        // node would not enlarge a set.
        firstGroup.Add(ConstantsA.Value1);
        firstGroup.Add(ConstantTypes.Value11);
        firstGroup.Add(ConstantTypes.Value12);

        // Ten members: two ConstantsC values and eight object identifiers.
        secondGroup.Add(ConstantsC.Value7);
        secondGroup.Add(ObjectIdentifiers.Oid46);
        secondGroup.Add(ObjectIdentifiers.Oid47);
        secondGroup.Add(ObjectIdentifiers.Oid48);
        secondGroup.Add(ObjectIdentifiers.Oid49);
        secondGroup.Add(ConstantsC.Value8);
        secondGroup.Add(ObjectIdentifiers.Oid53);
        secondGroup.Add(ObjectIdentifiers.Oid54);
        secondGroup.Add(ObjectIdentifiers.Oid55);
        secondGroup.Add(ObjectIdentifiers.Oid56);

        // Three members: one ConstantsE value and two ConstantsF values.
        thirdGroup.Add(ConstantsE.Value3);
        thirdGroup.Add(ConstantsF.Value1);
        thirdGroup.Add(ConstantsF.Value2);

        // Five members: one ConstantsC value and four object identifiers.
        fourthGroup.Add(ConstantsC.Value9);
        fourthGroup.Add(ObjectIdentifiers.Oid58);
        fourthGroup.Add(ObjectIdentifiers.Oid59);
        fourthGroup.Add(ObjectIdentifiers.Oid60);
        fourthGroup.Add(ObjectIdentifiers.Oid61);
    }
}
