using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
    /// <summary>
    /// SlaveBlockMode uses bit 0x40, the same bit as CommModeBasic.SlaveBlockMode.
    /// </summary>
    [Flags]
    public enum CommModeProgram : byte
    {
		None = 0x0,
		MasterBlockMode = 0x01,
		InterleavedMode = 0x02,
		SlaveBlockMode = 0x40
    }
}
