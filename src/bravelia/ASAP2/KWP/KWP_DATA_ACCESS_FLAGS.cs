/*
 * KWP access options as combinable bits; ReadData | ReadCode is 0x5.
 */
using System;

using log4net;
using bravelia.ASAP2;

namespace bravelia.ASAP2.KWP
{
    [Flags]
    internal enum KWP_DATA_ACCESS_FLAGS
    {
        ReadData = 0x1,
        VerifyCode = 0x2,
        ReadCode = 0x4,
        RWOnlyOnActivePage = 0x8,
    }
}
