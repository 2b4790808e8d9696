using System.IO;
using System.Text;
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

    public static UnitDefinition abpj(UnitDefinition unit, UnitType unitType) => Parse(unit?.bmng, unitType);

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

public static partial class UnitConverter
{
	public sealed partial class LinearConversion
	{
		private UnitConverter.cpb fromUnit;

		private UnitConverter.cpb toUnit;

		private double offset;

		private double ratio;

		private double equationOffset;

		public LinearConversion(UnitConverter.cpb fromUnit, UnitConverter.cpb toUnit, double offset, double ratio, double eqOffset)
		{
			vvn(fromUnit);
			vvo(toUnit);
			this.offset = offset;
			this.ratio = ratio;
			equationOffset = eqOffset;
		}
	}

	public sealed partial class UnitPair
	{
		private UnitConverter.cpb fromUnit;

		private UnitConverter.cpb toUnit;

		private UnitConverter.LinearConversion fromConversion;

		private UnitConverter.LinearConversion toConversion;

		public UnitPair(UnitConverter.cpb unit)
		{
			vvt(unit);
			vvu(unit);
			// The same-unit pair reuses one identity conversion (ratio 1, no offsets) for both
			// directions, so converting a value returns it unchanged.
			fromConversion = new UnitConverter.LinearConversion(unit, unit, 0.0, 1.0, 0.0);
			toConversion = fromConversion;
		}

		public UnitPair(UnitConverter.cpb fromUnit, UnitConverter.cpb toUnit)
		{
			vvt(fromUnit);
			vvu(toUnit);
			// Both units must have an entry in the conversions table; Kelvin is in it even though
			// it has no symbol in unitsBySymbol, while Undefined has no entry and throws here.
			if (!UnitConverter.conversions.ContainsKey(fromUnit) || !UnitConverter.conversions.ContainsKey(toUnit))
			{
				throw new Exception(ResponseCacheTables.zeu(1705033629));
			}
			fromConversion = UnitConverter.conversions[fromUnit];
			toConversion = UnitConverter.conversions[toUnit];
		}
	}

	private static UnitConverter.UnitPair identityPair;

	private static System.Collections.Generic.Dictionary<UnitConverter.cpb, System.Collections.Generic.Dictionary<UnitConverter.cpb, UnitConverter.UnitPair>> pairCache;

	private static System.Collections.Generic.Dictionary<string, UnitConverter.cpb> unitsBySymbol;

	private static System.Collections.Generic.Dictionary<UnitConverter.cpb, string> unitSymbols;

	private static System.Collections.Generic.Dictionary<UnitConverter.cpb, string> unitNames;

	private static System.Collections.Generic.Dictionary<UnitConverter.cpb, UnitConverter.LinearConversion> conversions;

	static UnitConverter()
	{
		// This pair is built from Undefined through the single-unit constructor, which needs no
		// table entry; the two-unit constructor would throw for it.
		identityPair = new UnitConverter.UnitPair(UnitConverter.cpb.Undefined);
		// An empty symbol maps to Unitless, so a column with no unit text is still looked up
		// successfully. Kelvin has no symbol here, so it cannot be found by symbol.
		unitsBySymbol = new System.Collections.Generic.Dictionary<string, UnitConverter.cpb>
		{
			[string.Empty] = UnitConverter.cpb.Unitless,
			[StringTable.vqk(2070991732)] = UnitConverter.cpb.Degrees,
			[StringTable.vqk(2070991714)] = UnitConverter.cpb.Radians,
			[StringTable.vqk(2070991640)] = UnitConverter.cpb.Amperes,
			[StringTable.vqk(2070991638)] = UnitConverter.cpb.Millivolts,
			[StringTable.vqk(2071111788)] = UnitConverter.cpb.Volts,
			[StringTable.vqk(2070991631)] = UnitConverter.cpb.Ohms,
			[StringTable.vqk(2070991620)] = UnitConverter.cpb.Celsius,
			[StringTable.vqk(2070991677)] = UnitConverter.cpb.Fahrenheit,
			[StringTable.vqk(2070991658)] = UnitConverter.cpb.Seconds,
			[StringTable.vqk(2070991650)] = UnitConverter.cpb.Milliseconds,
			[StringTable.vqk(2070991067)] = UnitConverter.cpb.Psi,
			[StringTable.vqk(2070991057)] = UnitConverter.cpb.Bar,
			[StringTable.vqk(2070991055)] = UnitConverter.cpb.Kilopascals,
			[StringTable.vqk(2070991045)] = UnitConverter.cpb.Pascals,
			[StringTable.vqk(2070991090)] = UnitConverter.cpb.Megapascals,
			[StringTable.vqk(2070991080)] = UnitConverter.cpb.InchesOfMercury,
			[StringTable.vqk(2070991079)] = UnitConverter.cpb.MillimetersOfMercury,
			[StringTable.vqk(2070990994)] = UnitConverter.cpb.Percent,
			[StringTable.vqk(2070990986)] = UnitConverter.cpb.KilometersPerHour,
			[StringTable.vqk(2070990976)] = UnitConverter.cpb.MilesPerHour,
			[StringTable.vqk(2070991038)] = UnitConverter.cpb.MetersPerSecond,
			[StringTable.vqk(2070991028)] = UnitConverter.cpb.Knots,
			[StringTable.vqk(2070991010)] = UnitConverter.cpb.Hertz
		};
		unitSymbols = new System.Collections.Generic.Dictionary<UnitConverter.cpb, string>
		{
			[UnitConverter.cpb.Unitless] = ResponseCacheTables.zeu(960192590),
			[UnitConverter.cpb.Degrees] = ResponseCacheTables.zeu(1810142836),
			[UnitConverter.cpb.Radians] = ResponseCacheTables.zeu(184348546),
			[UnitConverter.cpb.Percent] = ResponseCacheTables.zeu(1027297530),
			[UnitConverter.cpb.Seconds] = ResponseCacheTables.zeu(2012459907),
			[UnitConverter.cpb.Milliseconds] = ResponseCacheTables.zeu(1966660325),
			[UnitConverter.cpb.Fahrenheit] = ResponseCacheTables.zeu(961807862),
			[UnitConverter.cpb.Celsius] = ResponseCacheTables.zeu(729011808),
			[UnitConverter.cpb.Kelvin] = ResponseCacheTables.zeu(70174693),
			[UnitConverter.cpb.Psi] = ResponseCacheTables.zeu(457666412),
			[UnitConverter.cpb.Pascals] = ResponseCacheTables.zeu(403842654),
			[UnitConverter.cpb.Kilopascals] = ResponseCacheTables.zeu(1819084658),
			[UnitConverter.cpb.Megapascals] = ResponseCacheTables.zeu(351195113),
			[UnitConverter.cpb.InchesOfMercury] = ResponseCacheTables.zeu(860282234),
			[UnitConverter.cpb.MillimetersOfMercury] = ResponseCacheTables.zeu(791793948),
			[UnitConverter.cpb.Bar] = ResponseCacheTables.zeu(841241412),
			[UnitConverter.cpb.KilometersPerHour] = ResponseCacheTables.zeu(119213180),
			[UnitConverter.cpb.MilesPerHour] = ResponseCacheTables.zeu(2047367199),
			[UnitConverter.cpb.MetersPerSecond] = ResponseCacheTables.zeu(920203698),
			[UnitConverter.cpb.Knots] = ResponseCacheTables.zeu(1294502347),
			[UnitConverter.cpb.Amperes] = ResponseCacheTables.zeu(1908178075),
			[UnitConverter.cpb.Millivolts] = ResponseCacheTables.zeu(2002438116),
			[UnitConverter.cpb.Volts] = ResponseCacheTables.zeu(1615401231),
			[UnitConverter.cpb.Ohms] = ResponseCacheTables.zeu(1687130965),
			[UnitConverter.cpb.Hertz] = ResponseCacheTables.zeu(1596438438)
		};
		unitNames = new System.Collections.Generic.Dictionary<UnitConverter.cpb, string>
		{
			[UnitConverter.cpb.Unitless] = ResponseCacheTables.zeu(2050572283),
			[UnitConverter.cpb.Degrees] = ResponseCacheTables.zeu(237226697),
			[UnitConverter.cpb.Radians] = ResponseCacheTables.zeu(1081675462),
			[UnitConverter.cpb.Percent] = ResponseCacheTables.zeu(860864800),
			[UnitConverter.cpb.Seconds] = ResponseCacheTables.zeu(1535985048),
			[UnitConverter.cpb.Milliseconds] = ResponseCacheTables.zeu(1875575838),
			[UnitConverter.cpb.Fahrenheit] = ResponseCacheTables.zeu(458164969),
			[UnitConverter.cpb.Celsius] = ResponseCacheTables.zeu(1275108703),
			[UnitConverter.cpb.Kelvin] = ResponseCacheTables.zeu(793130858),
			[UnitConverter.cpb.Psi] = ResponseCacheTables.zeu(652567170),
			[UnitConverter.cpb.Pascals] = ResponseCacheTables.zeu(330135370),
			[UnitConverter.cpb.Kilopascals] = ResponseCacheTables.zeu(1332943619),
			[UnitConverter.cpb.Megapascals] = ResponseCacheTables.zeu(214988326),
			[UnitConverter.cpb.InchesOfMercury] = ResponseCacheTables.zeu(1314781013),
			[UnitConverter.cpb.MillimetersOfMercury] = ResponseCacheTables.zeu(230526059),
			[UnitConverter.cpb.Bar] = ResponseCacheTables.zeu(337207117),
			[UnitConverter.cpb.KilometersPerHour] = ResponseCacheTables.zeu(1338620344),
			[UnitConverter.cpb.MilesPerHour] = ResponseCacheTables.zeu(1731129419),
			[UnitConverter.cpb.MetersPerSecond] = ResponseCacheTables.zeu(1213492734),
			[UnitConverter.cpb.Knots] = ResponseCacheTables.zeu(1032110525),
			[UnitConverter.cpb.Amperes] = ResponseCacheTables.zeu(1646968983),
			[UnitConverter.cpb.Millivolts] = ResponseCacheTables.zeu(365442040),
			[UnitConverter.cpb.Volts] = ResponseCacheTables.zeu(173033888),
			[UnitConverter.cpb.Ohms] = ResponseCacheTables.zeu(1380797677),
			[UnitConverter.cpb.Hertz] = ResponseCacheTables.zeu(615311045)
		};
		// Each entry ties a unit to the base unit of its group: Degrees, Percent, Seconds,
		// Celsius, Kilopascals, MilesPerHour or Volts. Base units map to themselves with ratio 1.
		// Every unit that is paired must appear here.
		conversions = new System.Collections.Generic.Dictionary<UnitConverter.cpb, UnitConverter.LinearConversion>
		{
			[UnitConverter.cpb.Degrees] = new UnitConverter.LinearConversion(UnitConverter.cpb.Degrees, UnitConverter.cpb.Degrees, 0.0, 1.0, 0.0),
			[UnitConverter.cpb.Radians] = new UnitConverter.LinearConversion(UnitConverter.cpb.Radians, UnitConverter.cpb.Degrees, 0.0, 0.017453292519943295, 0.0),
			[UnitConverter.cpb.Percent] = new UnitConverter.LinearConversion(UnitConverter.cpb.Percent, UnitConverter.cpb.Percent, 0.0, 1.0, 0.0),
			[UnitConverter.cpb.Unitless] = new UnitConverter.LinearConversion(UnitConverter.cpb.Unitless, UnitConverter.cpb.Percent, 0.0, 0.01, 0.0),
			[UnitConverter.cpb.Seconds] = new UnitConverter.LinearConversion(UnitConverter.cpb.Seconds, UnitConverter.cpb.Seconds, 0.0, 1.0, 0.0),
			[UnitConverter.cpb.Milliseconds] = new UnitConverter.LinearConversion(UnitConverter.cpb.Milliseconds, UnitConverter.cpb.Seconds, 0.0, 1000.0, 0.0),
			[UnitConverter.cpb.Celsius] = new UnitConverter.LinearConversion(UnitConverter.cpb.Celsius, UnitConverter.cpb.Celsius, 0.0, 1.0, 0.0),
			[UnitConverter.cpb.Fahrenheit] = new UnitConverter.LinearConversion(UnitConverter.cpb.Fahrenheit, UnitConverter.cpb.Celsius, 0.0, 1.8, 32.0),
			[UnitConverter.cpb.Kelvin] = new UnitConverter.LinearConversion(UnitConverter.cpb.Kelvin, UnitConverter.cpb.Celsius, 273.15, 1.0, 0.0),
			[UnitConverter.cpb.Psi] = new UnitConverter.LinearConversion(UnitConverter.cpb.Psi, UnitConverter.cpb.Kilopascals, 0.0, 0.145038, 0.0),
			[UnitConverter.cpb.Pascals] = new UnitConverter.LinearConversion(UnitConverter.cpb.Pascals, UnitConverter.cpb.Kilopascals, 0.0, 1000.0, 0.0),
			[UnitConverter.cpb.Kilopascals] = new UnitConverter.LinearConversion(UnitConverter.cpb.Kilopascals, UnitConverter.cpb.Kilopascals, 0.0, 1.0, 0.0),
			[UnitConverter.cpb.Megapascals] = new UnitConverter.LinearConversion(UnitConverter.cpb.Megapascals, UnitConverter.cpb.Kilopascals, 0.0, 0.001, 0.0),
			[UnitConverter.cpb.Bar] = new UnitConverter.LinearConversion(UnitConverter.cpb.Bar, UnitConverter.cpb.Kilopascals, 0.0, 0.01, 0.0),
			[UnitConverter.cpb.InchesOfMercury] = new UnitConverter.LinearConversion(UnitConverter.cpb.InchesOfMercury, UnitConverter.cpb.Kilopascals, 0.0, 0.2953, 0.0),
			[UnitConverter.cpb.MillimetersOfMercury] = new UnitConverter.LinearConversion(UnitConverter.cpb.MillimetersOfMercury, UnitConverter.cpb.Kilopascals, 0.0, 7.50062, 0.0),
			[UnitConverter.cpb.MilesPerHour] = new UnitConverter.LinearConversion(UnitConverter.cpb.MilesPerHour, UnitConverter.cpb.MilesPerHour, 0.0, 1.0, 0.0),
			[UnitConverter.cpb.KilometersPerHour] = new UnitConverter.LinearConversion(UnitConverter.cpb.KilometersPerHour, UnitConverter.cpb.MilesPerHour, 0.0, 1.60934, 0.0),
			[UnitConverter.cpb.MetersPerSecond] = new UnitConverter.LinearConversion(UnitConverter.cpb.MetersPerSecond, UnitConverter.cpb.MilesPerHour, 0.0, 0.44704, 0.0),
			[UnitConverter.cpb.Knots] = new UnitConverter.LinearConversion(UnitConverter.cpb.Knots, UnitConverter.cpb.MilesPerHour, 0.0, 0.868976, 0.0),
			[UnitConverter.cpb.Volts] = new UnitConverter.LinearConversion(UnitConverter.cpb.Volts, UnitConverter.cpb.Volts, 0.0, 1.0, 0.0),
			[UnitConverter.cpb.Millivolts] = new UnitConverter.LinearConversion(UnitConverter.cpb.Millivolts, UnitConverter.cpb.Volts, 0.0, 1000.0, 0.0)
		};
	}
}
