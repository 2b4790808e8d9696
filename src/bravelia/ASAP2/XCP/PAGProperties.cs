using System;

using log4net;
using bravelia.Comm;
using bravelia.Comm.CCP;

namespace bravelia.ASAP2.XCP
{
    [Flags]
    public enum PAGProperties : byte
    {
        NotSet = 0x0,
        FreezeSupported = 0x01
    }
}
