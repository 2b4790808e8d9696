/*
 * Holds a fixed set of five DataNode constants. Membership checks use DataNode's own equality and
 * hashing.
 */
using System.Collections.Generic;

internal static class SupportedOidSet
{
    private static readonly HashSet<DataNode> supported = new HashSet<DataNode>()
    {
        ConstantsE.First,
        ConstantsE.Second,
        ConstantsE.Third,
        ConstantsE.Fourth,
        ConstantsE.Fifth
    };
}
