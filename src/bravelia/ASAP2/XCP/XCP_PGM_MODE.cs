using System;

using log4net;
using bravelia.Comm;
using bravelia.Comm.CCP;

namespace bravelia.ASAP2.XCP
{
    [Flags]
    public enum XCP_PGM_MODE
    {
        ABSOLUTE = 0x1,
        FUNCTIONAL = 0x2
    }
}
