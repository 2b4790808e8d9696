using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
    [Flags]
    public enum GetIDRespType : byte
    {
        TRANSFER_MODE = 0x01,
        COMPRESSED_ENCRYPTED = 0x02
    }
}
