/*
 * Holds a set of five ConstantsE identifiers; whether a node counts as a member depends on
 * DataNode's equality.
 */
#pragma warning disable

using System.Collections.Generic;

internal static class ReservedOidTable
{
    private static readonly HashSet<DataNode> ReservedOids = new HashSet<DataNode>()
    {
        ConstantsE.Entry193, ConstantsE.Entry194, ConstantsE.Entry195, ConstantsE.Entry196, ConstantsE.Entry197
    };
}
