using System;

using log4net;
using bravelia.Comm;
using bravelia.Comm.CCP;

namespace bravelia.ASAP2.XCP
{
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
}
