using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using IxroTec.Models.EldevoConfigurations;

namespace IxroTec.Common.Helpers
{
    /// <summary>
    /// Finds the family of a unit text and lists the units of a family, for the unit choices of
    /// a CAN measurement.
    /// </summary>
    public static class MeasurementUnitHelper
    {
        static readonly Dictionary<MeasurementUnitType, string[]> Units = new Dictionary<MeasurementUnitType, string[]>
        {
            { MeasurementUnitType.Temperature, new[] { "°C", "°F", "K" } },
            { MeasurementUnitType.Pressure, new[] { "kPa", "bar", "mbar", "hPa", "psi" } },
            { MeasurementUnitType.Speed, new[] { "km/h", "mph", "m/s" } },
            { MeasurementUnitType.Voltage, new[] { "V", "mV" } },
            { MeasurementUnitType.RotationalSpeed, new[] { "rpm" } },
            { MeasurementUnitType.Percentage, new[] { "%" } },
            { MeasurementUnitType.Time, new[] { "ms", "s", "µs" } },
            { MeasurementUnitType.MassFlow, new[] { "g/s", "kg/h" } },
            { MeasurementUnitType.Distance, new[] { "km", "mi", "m" } },
        };

        /// <summary>
        /// The family among the searched ones whose units include the text (ignoring case), or
        /// null when none does.
        /// </summary>
        public static MeasurementUnitType? GetMatchingUnitTypeFromMeasurementUnit(this string unit, MeasurementUnitType searched)
        {
            if (string.IsNullOrWhiteSpace(unit))
            {
                return null;
            }
            foreach (KeyValuePair<MeasurementUnitType, string[]> family in Units)
            {
                if ((searched & family.Key) != 0 && family.Value.Any(u => string.Equals(u, unit.Trim(), StringComparison.OrdinalIgnoreCase)))
                {
                    return family.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// The units of the family; none for no family.
        /// </summary>
        public static List<string> GetUnitsAccordingToMeasurementUnitType(this MeasurementUnitType? type)
        {
            return type.HasValue && Units.TryGetValue(type.Value, out string[] units) ? units.ToList() : new List<string>();
        }

        /// <summary>
        /// The family's display unit; empty for no family.
        /// </summary>
        public static string GetDisplayValue(this MeasurementUnitType? type)
        {
            if (!type.HasValue)
            {
                return string.Empty;
            }
            FieldInfo field = typeof(MeasurementUnitType).GetField(type.Value.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? type.Value.ToString();
        }
    }
}
