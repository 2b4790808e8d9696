/*
 * Block transfer modes as bits; STANDARD is 0, which means no mode bit is set.
 */
using System;

using log4net;
using bravelia.Comm;
using bravelia.Comm.CCP;

namespace bravelia.ASAP2.XCP
{
    [Flags]
    public enum XCP_BLOCK_MODE
    {
        STANDARD = 0x0,
        SLAVE = 0x1,
        MASTER = 0x2,
        INTERLEAVED = 0x4
    }
}
