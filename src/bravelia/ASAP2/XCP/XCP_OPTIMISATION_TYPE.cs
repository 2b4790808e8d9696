using System;

using log4net;
using bravelia.Comm;
using bravelia.Comm.CCP;

namespace bravelia.ASAP2.XCP
{
    /// <summary>
    /// Values count up instead of owning bits: ODT_TYPE_16 | ODT_TYPE_32 gives 3, which is
    /// ODT_TYPE_64, so compare with ==.
    /// </summary>
    [Flags]
    public enum XCP_OPTIMISATION_TYPE : byte
    {
        DEFAULT = 0,
        ODT_TYPE_16 = 1,
        ODT_TYPE_32 = 2,
        ODT_TYPE_64 = 3,
        ODT_TYPE_ALIGNMENT = 4,
        MAX_ENTRY_SIZE = 5
    }
}
