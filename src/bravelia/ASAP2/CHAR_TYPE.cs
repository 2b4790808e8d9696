/*
 * Characteristic kinds as separate bits, so a set of allowed kinds fits one value, for example
 * CURVE | MAP = 0x18. NotSet (0) has no Description, unlike the rest.
 */
using System;
using System.ComponentModel;

namespace bravelia.ASAP2
{
    [Flags]
    public enum CHAR_TYPE
    {
        NotSet = 0x0,
        [Description("Single value")] VALUE = 0x1,
        [Description("ASCII value")] ASCII = 0x2,
        [Description("Value block")] VAL_BLK = 0x4,
        [Description("Curve value")] CURVE = 0x8,
        [Description("Map value")] MAP = 0x10,
        [Description("Cuboid value")] CUBOID = 0x20,
        [Description("Cube (4 axes) value")] CUBE_4 = 0x40,
        [Description("Cube (5 axes) value")] CUBE_5 = 0x80
    }
}
