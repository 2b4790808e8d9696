using System;
using System.Collections.Generic;
using System.Linq;
using App.Charting;

/// <summary>
/// Unit look-up and conversion over the tables built in the static constructor (IxroTec.cs).
/// Units convert through the base unit of their group; units of different groups don't convert.
/// </summary>
public static partial class UnitConverter
{
    public enum cpb
    {
        Undefined,
        Unitless,
        Degrees,
        Radians,
        Percent,
        Seconds,
        Milliseconds,
        Fahrenheit,
        Celsius,
        Kelvin,
        Psi,
        Pascals,
        Kilopascals,
        Megapascals,
        InchesOfMercury,
        MillimetersOfMercury,
        Bar,
        KilometersPerHour,
        MilesPerHour,
        MetersPerSecond,
        Knots,
        Amperes,
        Millivolts,
        Volts,
        Ohms,
        Hertz
    }

    public sealed partial class LinearConversion
    {
        private void vvn(UnitConverter.cpb unit)
        {
            fromUnit = unit;
        }

        private void vvo(UnitConverter.cpb unit)
        {
            toUnit = unit;
        }

        /// <summary>
        /// The base unit of the group.
        /// </summary>
        public UnitConverter.cpb BaseUnit => toUnit;

        /// <summary>
        /// From the base unit into this unit: (base + offset) * ratio + equation offset.
        /// </summary>
        public double FromBase(double value)
        {
            return (value + offset) * ratio + equationOffset;
        }

        public double ToBase(double value)
        {
            return (value - equationOffset) / ratio - offset;
        }
    }

    public sealed partial class UnitPair
    {
        private void vvt(UnitConverter.cpb unit)
        {
            fromUnit = unit;
        }

        private void vvu(UnitConverter.cpb unit)
        {
            toUnit = unit;
        }

        public bool IsCompatible => fromConversion.BaseUnit == toConversion.BaseUnit;

        public double Convert(double value)
        {
            return toConversion.FromBase(fromConversion.ToBase(value));
        }
    }

    private static readonly Dictionary<UnitConverter.cpb, UnitDefinition> definitions = new Dictionary<UnitConverter.cpb, UnitDefinition>();

    /// <summary>
    /// The unit of a text that names none of the known units.
    /// </summary>
    public static UnitDefinition Unknown => Get(UnitConverter.cpb.Undefined);

    public static UnitDefinition NoUnit => Unknown;

    public static UnitDefinition abpg => Unknown;

    /// <summary>
    /// The units that a switch of the default unit type changes: metric first, imperial second.
    /// </summary>
    public static List<Tuple<string, string>> abpi => new List<Tuple<string, string>>
    {
        Tuple.Create(SymbolOf(UnitConverter.cpb.Kilopascals), SymbolOf(UnitConverter.cpb.Psi)),
        Tuple.Create(SymbolOf(UnitConverter.cpb.Celsius), SymbolOf(UnitConverter.cpb.Fahrenheit)),
        Tuple.Create(SymbolOf(UnitConverter.cpb.KilometersPerHour), SymbolOf(UnitConverter.cpb.MilesPerHour))
    };

    public static UnitDefinition Get(UnitConverter.cpb unit)
    {
        lock (definitions)
        {
            if (!definitions.TryGetValue(unit, out UnitDefinition definition))
            {
                definition = new UnitDefinition(unit);
                definitions.Add(unit, definition);
            }
            return definition;
        }
    }

    internal static string SymbolOf(UnitConverter.cpb unit)
    {
        return unitSymbols.TryGetValue(unit, out string symbol) ? symbol : string.Empty;
    }

    internal static string NameOf(UnitConverter.cpb unit)
    {
        return unitNames.TryGetValue(unit, out string name) ? name : string.Empty;
    }

    /// <summary>
    /// The text under which the unit is parsed (its key in the symbol table).
    /// </summary>
    internal static string KeyOf(UnitConverter.cpb unit)
    {
        foreach (KeyValuePair<string, UnitConverter.cpb> entry in unitsBySymbol)
        {
            if (entry.Value == unit)
            {
                return entry.Key;
            }
        }
        return SymbolOf(unit);
    }

    /// <summary>
    /// Builds the tables; they are built once, on first use of the class.
    /// </summary>
    public static void LoadUnits()
    {
        Get(UnitConverter.cpb.Undefined);
    }

    public static void LoadConversions()
    {
        GetPair(UnitConverter.cpb.Undefined, UnitConverter.cpb.Undefined);
    }

    /// <summary>
    /// The conversion from one unit into another. The same unit converts unchanged; units of
    /// different groups, or without a conversion, throw.
    /// </summary>
    public static UnitConverter.UnitPair GetPair(UnitConverter.cpb from, UnitConverter.cpb to)
    {
        if (from == to)
        {
            return identityPair;
        }
        lock (conversions)
        {
            if (pairCache == null)
            {
                pairCache = new Dictionary<UnitConverter.cpb, Dictionary<UnitConverter.cpb, UnitConverter.UnitPair>>();
            }
            if (!pairCache.TryGetValue(from, out Dictionary<UnitConverter.cpb, UnitConverter.UnitPair> row))
            {
                row = new Dictionary<UnitConverter.cpb, UnitConverter.UnitPair>();
                pairCache.Add(from, row);
            }
            if (!row.TryGetValue(to, out UnitConverter.UnitPair pair))
            {
                pair = new UnitConverter.UnitPair(from, to);
                if (!pair.IsCompatible)
                {
                    throw new InvalidOperationException("Unit " + from + " does not convert into " + to);
                }
                row.Add(to, pair);
            }
            return pair;
        }
    }

    public static double Convert(double value, UnitDefinition from, UnitDefinition to)
    {
        return GetPair(from.Unit, to.Unit).Convert(value);
    }

    public static double Convert(double value, string from, UnitDefinition to)
    {
        return Convert(value, Parse(from, false), to);
    }

    public static double Convert(double value, string from, string to)
    {
        return Convert(value, Parse(from, false), Parse(to, false));
    }

    public static UnitDefinition Convert(string unit, bool convertDistToUS)
    {
        return Parse(unit, convertDistToUS);
    }

    public static double ConvertValue(double value, UnitDefinition from, UnitDefinition to)
    {
        return Convert(value, from, to);
    }

    public static double abpj(double value, UnitDefinition from, UnitDefinition to)
    {
        return Convert(value, from, to);
    }

    /// <summary>
    /// The unit a text names; an unknown text gives <see cref="Unknown"/>.
    /// </summary>
    public static UnitDefinition Parse(string unit, bool convertDistToUS)
    {
        if (unit != null && unitsBySymbol.TryGetValue(unit.Trim(), out UnitConverter.cpb found))
        {
            return Get(found);
        }
        return Unknown;
    }

    /// <summary>
    /// The unit in which a quantity of the named unit is shown under the user's unit type:
    /// pressure, temperature and speed move to psi, °F and mph (imperial) or kPa, °C and km/h
    /// (metric); speeds stay in mph when convertDistToUS is set. Other units stay as they are.
    /// </summary>
    public static UnitDefinition Parse(string unit, bool convertDistToUS, UnitType unitType)
    {
        UnitDefinition parsed = Parse(unit, convertDistToUS);
        if (!conversions.TryGetValue(parsed.Unit, out UnitConverter.LinearConversion conversion))
        {
            return parsed;
        }
        bool imperial = unitType == UnitType.Imperial;
        bool metric = unitType == UnitType.Metric;
        switch (conversion.BaseUnit)
        {
            case UnitConverter.cpb.Kilopascals:
                return imperial ? Get(UnitConverter.cpb.Psi) : metric ? Get(UnitConverter.cpb.Kilopascals) : parsed;
            case UnitConverter.cpb.Celsius:
                return imperial ? Get(UnitConverter.cpb.Fahrenheit) : metric ? Get(UnitConverter.cpb.Celsius) : parsed;
            case UnitConverter.cpb.MilesPerHour:
                return imperial || (metric && convertDistToUS) ? Get(UnitConverter.cpb.MilesPerHour) : metric ? Get(UnitConverter.cpb.KilometersPerHour) : parsed;
            default:
                return parsed;
        }
    }

    public static UnitDefinition Parse(string unit, UnitType unitType)
    {
        return Parse(unit, false, unitType);
    }

    public static UnitDefinition ParseUnit(string unit, bool convertDistToUS) => Parse(unit, convertDistToUS);

    public static UnitDefinition ParseUnit(string unit, bool convertDistToUS, UnitType unitType) => Parse(unit, convertDistToUS, unitType);

    public static UnitDefinition ParseUnit(string unit, UnitType unitType) => Parse(unit, unitType);

    public static UnitDefinition FindUnit(string unit, bool convertDistToUS) => Parse(unit, convertDistToUS);

    public static UnitDefinition FindUnit(string unit, bool convertDistToUS, UnitType unitType) => Parse(unit, convertDistToUS, unitType);

    public static UnitDefinition GetUnit(string unit, bool convertDistToUS) => Parse(unit, convertDistToUS);

    public static UnitDefinition GetUnit(string unit, bool convertDistToUS, UnitType unitType) => Parse(unit, convertDistToUS, unitType);

    public static UnitDefinition ResolveUnit(string unit, bool convertDistToUS) => Parse(unit, convertDistToUS);

    public static UnitDefinition ResolveUnit(string unit, bool convertDistToUS, UnitType unitType) => Parse(unit, convertDistToUS, unitType);

    public static UnitDefinition abpj(string unit, bool convertDistToUS) => Parse(unit, convertDistToUS);

    public static UnitDefinition abpj(string unit, bool convertDistToUS, UnitType unitType) => Parse(unit, convertDistToUS, unitType);

    public static UnitDefinition abpj(string unit, UnitType unitType) => Parse(unit, unitType);

    public static UnitDefinition GetCompatibleUnits(string unit, bool convertDistToUS, UnitType unitType) => Parse(unit, convertDistToUS, unitType);

    /// <summary>
    /// The units that a value of the given unit converts into, itself included.
    /// </summary>
    public static List<UnitDefinition> GetUnits(UnitDefinition unit)
    {
        if (unit == null || !conversions.TryGetValue(unit.Unit, out UnitConverter.LinearConversion conversion))
        {
            return unit == null ? new List<UnitDefinition>() : new List<UnitDefinition> { unit };
        }
        return conversions.Where(entry => entry.Value.BaseUnit == conversion.BaseUnit).Select(entry => Get(entry.Key)).ToList();
    }

    public static List<string> GetNames(IEnumerable<UnitDefinition> units)
    {
        return units.Select(unit => unit.bmng).ToList();
    }

    public static List<string> GetCompatibleUnits(UnitDefinition unit) => GetNames(GetUnits(unit));

    public static List<string> GetCompatibleUnits(string unit) => GetCompatibleUnits(Parse(unit, false));

    public static List<string> GetCompatibleUnitNames(UnitDefinition unit) => GetCompatibleUnits(unit);

    public static List<string> GetCompatibleUnitNames(string unit) => GetCompatibleUnits(unit);

    public static IEnumerable<string> GetUnitSymbols(UnitDefinition unit) => GetCompatibleUnits(unit);

    public static List<string> abpj(string unit) => GetCompatibleUnits(unit);

    public static List<string> blxb(UnitDefinition unit) => GetCompatibleUnits(unit);
}
