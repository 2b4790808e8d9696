using System;

using log4net;
using bravelia.Comm;
using bravelia.Comm.CCP;

namespace bravelia.ASAP2.XCP
{
    /// <summary>
    /// STANDARD is zero, so HasFlag(STANDARD) is always true; test for it with ==.
    /// </summary>
    [Flags]
    public enum XCP_BLOCK_MODE
    {
        STANDARD = 0x0,
        SLAVE = 0x1,
        MASTER = 0x2,
        INTERLEAVED = 0x4
    }

    [Flags]
    public enum PAGProperties : byte
    {
        NotSet = 0x0,
        FreezeSupported = 0x01
    }

    [Flags]
    public enum XCP_PGM_MODE
    {
        ABSOLUTE = 0x1,
        FUNCTIONAL = 0x2
    }

    [Flags]
    internal enum XCP_ECU_ACCESS : byte
    {
        NOT_ALLOWED = 0x01,
        WITHOUT_XCP_ONLY = 0x02,
        WITH_XCP_ONLY = 0x04,
        DONT_CARE = 0x08
    }

    [Flags]
    internal enum XCP_READ_WRITE_ACCESS : byte
    {
        NOT_ALLOWED = 0x01,
        WITHOUT_ECU_ONLY = 0x02,
        WITH_ECU_ONLY = 0x04,
        DONT_CARE = 0x08
    }

    /// <summary>
    /// Granularity is a two-bit field under mask 0x06, and BYTE is 0, so read it as value &amp;
    /// 0x06 rather than with HasFlag.
    /// </summary>
    [Flags]
    public enum CommModeBasic : byte
    {
        NotSet = 0x00,
        BigEndian = 0x01,
        AddressGranularityBYTE = 0x00,
        AddressGranularityWORD = 0x02,
        AddressGranularityDWORD = 0x04,
        SlaveBlockMode = 0x40,
        Optional = 0x80,
    }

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
