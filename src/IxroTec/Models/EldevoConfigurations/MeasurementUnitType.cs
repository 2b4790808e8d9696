using System;
using System.ComponentModel;

namespace IxroTec.Models.EldevoConfigurations
{
    /// <summary>
    /// Families of measurement units; All selects every family in a search. The Description is
    /// the family's display unit.
    /// </summary>
    [Flags]
    public enum MeasurementUnitType
    {
        None = 0,
        [Description("°C")]
        Temperature = 0x1,
        [Description("kPa")]
        Pressure = 0x2,
        [Description("km/h")]
        Speed = 0x4,
        [Description("V")]
        Voltage = 0x8,
        [Description("rpm")]
        RotationalSpeed = 0x10,
        [Description("%")]
        Percentage = 0x20,
        [Description("ms")]
        Time = 0x40,
        [Description("g/s")]
        MassFlow = 0x80,
        [Description("km")]
        Distance = 0x100,
        All = 0x1FF
    }
}
