using System;

using log4net;
using bravelia.Comm;
using bravelia.Comm.CCP;

namespace bravelia.ASAP2.XCP
{
    [Flags]
    internal enum XCP_ECU_ACCESS : byte
    {
        NOT_ALLOWED = 0x01,
        WITHOUT_XCP_ONLY = 0x02,
        WITH_XCP_ONLY = 0x04,
        DONT_CARE = 0x08
    }
}
