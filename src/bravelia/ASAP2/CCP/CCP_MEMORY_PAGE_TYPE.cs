/*
 * Bit flags for a CCP memory page that combine, so a RAM page initialized by the ECU is RAM |
 * RAM_INIT_BY_ECU = 0x11. NotSet is 0.
 */
using System;

using log4net;
using bravelia.Comm;
using bravelia.ASAP2;
using bravelia.Comm.CCP;

namespace bravelia.ASAP2.CCP
{
    [Flags]
    public enum CCP_MEMORY_PAGE_TYPE
    {
        NotSet = 0x0,
        RAM = 0x1,
        ROM = 0x2,
        FLASH = 0x4,
        EEPROM = 0x8,
        RAM_INIT_BY_ECU = 0x10,
        RAM_INIT_BY_TOOL = 0x20,
        AUTO_FLASH_BACK = 0x40,
        FLASH_BACK = 0x80,
        DEFAULT = 0x100
    }
}
