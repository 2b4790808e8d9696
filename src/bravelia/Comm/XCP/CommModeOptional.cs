using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
    [Flags]
    public enum CommModeOptional : byte
    {
		None = 0x0,
        MasterBlockMode = 0x01,
        InterleavedMode = 0x02
    }
}
