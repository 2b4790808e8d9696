using System;
using System.IO;
using System.Text;

internal sealed class OffsetArray : IIndexedStore
{
	private int[] items;

	private readonly int offset;

	/// <summary>
	/// The array is kept by reference, not copied, so changes made through this view and through
	/// the original array are seen by both.
	/// </summary>
	public OffsetArray(int[] items, int offset)
	{
		this.offset = offset;
		this.items = items;
	}

	public int this[int i]
	{
		get
		{
			// Index i is shifted by offset before use, so with offset 3, this[0] reads items[3].
			// Writes go to the shared array the caller passed in, and the range is checked only by
			// the array itself.
			return items[i + offset];
		}
		set
		{
			items[i + offset] = value;
		}
	}
}

public static class Disposables
{
	/// <summary>
	/// A scope that runs action once when it is disposed.
	/// </summary>
	public static IDisposable Create(Action action) => new ActionDisposable(action);

	public static IDisposable vtp(Action action) => Create(action);

	private sealed class ActionDisposable : IDisposable
	{
		private readonly Action action;

		private bool disposed;

		public ActionDisposable(Action action)
		{
			this.action = action;
		}

		public void Dispose()
		{
			// Repeated Dispose calls run the action at most once; the flag is set before the call,
			// so an action that throws is still not retried.
			if (disposed)
			{
				return;
			}
			disposed = true;
			action?.Invoke();
		}
	}
}

internal sealed class Dependencies : AdapterBase
{
	private readonly gev client;

	private readonly fbm events;

	public Dependencies(gev streamSocketsClient, fbm eventCode)
	{
		if (streamSocketsClient == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071148461));
		}
		client = streamSocketsClient;
		if (eventCode == null)
		{
			throw new ArgumentNullException(StringTable.vqk(2071148376));
		}
		events = eventCode;
	}
}

internal sealed class BufferHolder
{
	private readonly System.IO.MemoryStream buffer = new System.IO.MemoryStream();

	public BufferHolder()
	{
	}
}

public sealed partial class LogTable
{
	public int ValueColumn;

	public double LastValue;

	private string sourceName = ResponseCacheTables.zeu(510045218);

	private System.Collections.Generic.List<double[]> rows = new System.Collections.Generic.List<double[]>();

	public string[] Headers = new string[0];

	public System.Collections.Generic.Dictionary<string, int> ColumnIndex = new System.Collections.Generic.Dictionary<string, int>();

	public object SyncRoot = new object();

	public LogTable()
	{
	}

	/// <summary>
	/// Loads a log from disk and builds the column index, the row table and LastValue. Every
	/// failure throws, so a constructed instance always holds at least one row.
	/// </summary>
	public LogTable(string dsvPath)
	{
		int i;
		string[] array;
		int j;
		int num;
		// The file type is chosen by extension only, compared after lower-casing; any other
		// extension reaches the default case and throws.
		if (dsvPath.ToLower().EndsWith(ResponseCacheTables.zeu(1738364212)))
		{
			num = 1;
		}
		else if (dsvPath.ToLower().EndsWith(ResponseCacheTables.zeu(1391681430)))
		{
			num = 2;
		}
		else
		{
			num = 0;
		}
		switch (num)
		{
		case 1:
			array = File.ReadAllLines(dsvPath);
			break;
		case 2:
			using (FileStream fileStream = new FileStream(dsvPath, FileMode.Open, FileAccess.Read))
			{
				using (ICSharpCode.SharpZipLib.GZip.GZipInputStream gzipInputStream = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(fileStream))
				{
					ICSharpCode.SharpZipLib.Tar.TarInputStream tarInputStream = new ICSharpCode.SharpZipLib.Tar.TarInputStream(gzipInputStream);
					ICSharpCode.SharpZipLib.Tar.TarEntry nextEntry = tarInputStream.GetNextEntry();
					// Only the first entry of the archive is read, and it must carry the expected
					// name ending; a later matching entry is never looked at.
					if (nextEntry == null || !nextEntry.Name.EndsWith(ResponseCacheTables.zeu(1261452585)))
					{
						throw new Exception(ResponseCacheTables.zeu(1581902666));
					}
					using (MemoryStream memoryStream = new MemoryStream())
					{
						tarInputStream.CopyEntryContents(memoryStream);
						// The entry is decoded as ASCII, so bytes above 127 become replacement
						// characters before splitting into lines.
						array = System.Text.RegularExpressions.Regex.Split(System.Text.Encoding.ASCII.GetString(memoryStream.ToArray()), ResponseCacheTables.zeu(694356604));
					}
					tarInputStream.Close();
				}
			}
			// Runs only for the archive case, after the streams above have been closed.
			vuo(dsvPath);
			break;
		default:
			throw new Exception(ResponseCacheTables.zeu(1486062819));
		}
		// Lines before the header marker are preamble and are skipped; if the marker is never
		// found the constructor throws.
		for (i = 0; i < array.Length && !array[i].StartsWith(ResponseCacheTables.zeu(34321196)); i++)
		{
		}
		if (i >= array.Length)
		{
			throw new Exception();
		}
		ValueColumn = -1;
		// The header list is the line directly after the header marker, so a marker on the last
		// line throws IndexOutOfRangeException. Leading and trailing commas are trimmed first, so
		// a trailing comma does not create an empty column name.
		Headers = array[i + 1].Trim(',').Split(',');
		ColumnIndex = new System.Collections.Generic.Dictionary<string, int>();
		for (j = 0; j < Headers.Length; j++)
		{
			if (Headers[j] == ResponseCacheTables.zeu(806795279))
			{
				ValueColumn = j;
			}
			// Duplicate column names are rejected, which keeps every name in ColumnIndex mapped to
			// exactly one position in each row.
			if (ColumnIndex.ContainsKey(Headers[j]))
			{
				ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ResponseCacheTables.zeu(1453920262));
				throw new Exception();
			}
			ColumnIndex.Add(Headers[j], j);
		}
		// A log without the value column is refused outright, so after construction ValueColumn is
		// always a valid index into every row.
		if (ValueColumn == -1)
		{
			ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ResponseCacheTables.zeu(424587110));
			throw new Exception();
		}
		// This second scan resumes from the header marker rather than from the top, so the data
		// marker must come after it in the file.
		while (i < array.Length && !array[i].StartsWith(ResponseCacheTables.zeu(603888697)))
		{
			i++;
		}
		if (i >= array.Length)
		{
			throw new Exception();
		}
		// Parsing starts on the line after the data marker; blank lines are skipped and never
		// become rows.
		for (i++; i < array.Length; i++)
		{
			if (!string.IsNullOrEmpty(array[i]))
			{
				double[] array2 = new double[Headers.Length];
				string[] array3 = array[i].Split(',');
				for (int j2 = 0; j2 < Headers.Length; j2++)
				{
					// A row with fewer fields than Headers throws IndexOutOfRangeException here
					// rather than being padded; extra fields past Headers.Length are ignored.
					// Unparsable fields become NaN so one bad cell keeps the row.
					if (!double.TryParse(array3[j2], out array2[j2]))
					{
						array2[j2] = double.NaN;
					}
				}
				rows.Add(array2);
			}
		}
		// The last parsed row supplies LastValue; if no non-empty line follows the data marker,
		// rows is empty and the index -1 throws ArgumentOutOfRangeException.
		LastValue = rows[rows.Count - 1][ValueColumn];
	}

	public string LogFileName
	{
		get
		{
			return vup();
		}
	}
}

internal sealed class SessionHandle2 : AdapterBase
{
	private readonly cit controller;

	private readonly hrp exceptionHandler;

	public SessionHandle2(cit aircraftSocketsController, hrp whenException)
	{
		// A null controller throws, but a null exception handler is accepted and stored as is.
		controller = aircraftSocketsController ?? throw new ArgumentNullException(StringTable.vqk(2071145116));
		exceptionHandler = whenException;
	}
}

internal sealed partial class FieldElement : acc
{
	protected internal readonly uint[] Words;

	public static readonly Org.BouncyCastle.Math.BigInteger Modulus = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.jys(StringTable.vqk(2071150256)));

	public FieldElement(Org.BouncyCastle.Math.BigInteger x)
	{
		// Only values in the range 0 to Modulus - 1 are accepted, so every element starts out
		// reduced.
		if (x == null || x.boka() < 0 || x.CompareTo(Modulus) >= 0)
		{
			throw new ArgumentException(StringTable.vqk(2071067858), StringTable.vqk(2071067884));
		}
		Words = aaj.lzo(x);
	}

	public FieldElement()
	{
		Words = gnb.axlh();
	}

	/// <summary>
	/// The array is taken as given without range checks or copying, so the caller must pass
	/// already-reduced words and must not change them afterwards.
	/// </summary>
	protected internal FieldElement(uint[] x)
	{
		Words = x;
	}

	public override bool Equals(object obj)
	{
		return __n92016c340497730f0752fae0(obj as FieldElement);
	}

	public override int GetHashCode()
	{
		// Only the first four words feed the hash, so elements differing only in later words share
		// a hash code; Equals still tells them apart.
		return Modulus.GetHashCode() ^ ArrayHelper.ubt(Words, 0, 4);
	}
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

internal abstract class ObjectIdentifiers
{
	public static readonly DataNode Oid1;

	public static readonly DataNode Oid2;

	public static readonly DataNode Oid3;

	public static readonly DataNode Oid4;

	public static readonly DataNode Oid5;

	public static readonly DataNode Oid6;

	public static readonly DataNode Oid7;

	public static readonly DataNode Oid8;

	public static readonly DataNode Oid9;

	public static readonly DataNode Oid10;

	public static readonly DataNode Oid11;

	public static readonly DataNode Oid12;

	public static readonly DataNode Oid13;

	public static readonly DataNode Oid14;

	public static readonly DataNode Oid15;

	public static readonly DataNode Oid16;

	public static readonly DataNode Oid17;

	public static readonly DataNode Oid18;

	public static readonly DataNode Oid19;

	public static readonly DataNode Oid20;

	public static readonly DataNode Oid21;

	public static readonly DataNode Oid22;

	public static readonly DataNode Oid23;

	public static readonly DataNode Oid24;

	public static readonly DataNode Oid25;

	public static readonly DataNode Oid26;

	public static readonly DataNode Oid27;

	public static readonly DataNode Oid28;

	public static readonly DataNode Oid29;

	public static readonly DataNode Oid30;

	public static readonly DataNode Oid31;

	public static readonly DataNode Oid32;

	public static readonly DataNode Oid33;

	public static readonly DataNode Oid34;

	public static readonly DataNode Oid35;

	public static readonly DataNode Oid36;

	public static readonly DataNode Oid37;

	public static readonly DataNode Oid38;

	public static readonly DataNode Oid39;

	public static readonly DataNode Oid40;

	public static readonly DataNode Oid41;

	public static readonly DataNode Oid42;

	public static readonly DataNode Oid43;

	public static readonly DataNode Oid44;

	public static readonly DataNode Oid45;

	public static readonly DataNode Oid46;

	public static readonly DataNode Oid47;

	public static readonly DataNode Oid48;

	public static readonly DataNode Oid49;

	public static readonly DataNode Oid50;

	public static readonly DataNode Oid51;

	public static readonly DataNode Oid52;

	public static readonly DataNode Oid53;

	public static readonly DataNode Oid54;

	public static readonly DataNode Oid55;

	public static readonly DataNode Oid56;

	public static readonly DataNode Oid57;

	public static readonly DataNode Oid58;

	public static readonly DataNode Oid59;

	public static readonly DataNode Oid60;

	public static readonly DataNode Oid61;

	public static readonly DataNode Oid62;

	public static readonly DataNode Oid63;

	public static readonly DataNode Oid64;

	public static readonly DataNode Oid65;

	public static readonly DataNode Oid66;

	public static readonly DataNode Oid67;

	public static readonly DataNode Oid68;

	public static readonly DataNode Oid69;

	public static readonly DataNode Oid70;

	public static readonly DataNode Oid71;

	static ObjectIdentifiers()
	{
		// Later identifiers are derived from earlier ones, so the order of these assignments
		// matters; moving a derived line above its parent would use a null parent.
		Oid1 = new DataNode(StringTable.vqk(2071159692));
		Oid2 = Oid1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		// These identifiers are built by joining Oid2's text with a suffix instead of deriving
		// from the node.
		Oid3 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071188910))
			.ToString());
		Oid4 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071188903))
			.ToString());
		Oid5 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071188858))
			.ToString());
		Oid6 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071188851))
			.ToString());
		Oid7 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071188840))
			.ToString());
		Oid8 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143694))
			.ToString());
		Oid9 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143687))
			.ToString());
		Oid10 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143740))
			.ToString());
		Oid11 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143733))
			.ToString());
		Oid12 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143714))
			.ToString());
		Oid13 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071143152))
			.ToString());
		Oid14 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159742))
			.ToString());
		Oid15 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159732))
			.ToString());
		Oid16 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159714))
			.ToString());
		Oid17 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159640))
			.ToString());
		Oid18 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159638))
			.ToString());
		Oid19 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159628))
			.ToString());
		Oid20 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159674))
			.ToString());
		Oid21 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159664))
			.ToString());
		Oid22 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159662))
			.ToString());
		Oid23 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159652))
			.ToString());
		Oid24 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159570))
			.ToString());
		Oid25 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159560))
			.ToString());
		Oid26 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159558))
			.ToString());
		Oid27 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159612))
			.ToString());
		Oid28 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159594))
			.ToString());
		Oid29 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159584))
			.ToString());
		Oid30 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159006))
			.ToString());
		Oid31 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071158996))
			.ToString());
		Oid32 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071158978))
			.ToString());
		Oid33 = new DataNode(new StringBuilder().Append(Oid2?.ToString()).Append(StringTable.vqk(2071159032))
			.ToString());
		// These two are shared with ConstantsC rather than built here, so they depend on that
		// class having been initialised first.
		Oid34 = ConstantsC.bbvv;
		Oid35 = ConstantsC.bbwb;
		Oid36 = Oid1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid37 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid38 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid39 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
		Oid40 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));
		Oid41 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));
		Oid42 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));
		Oid43 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));
		Oid44 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172194));
		Oid45 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172107));
		Oid46 = Oid45.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		Oid47 = Oid45.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid48 = Oid45.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid49 = Oid45.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
		Oid50 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172096));
		Oid51 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172153));
		Oid52 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172150));
		Oid53 = Oid52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		Oid54 = Oid52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid55 = Oid52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid56 = Oid52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
		Oid57 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172143));
		Oid58 = Oid57.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		Oid59 = Oid57.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid60 = Oid57.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid61 = Oid57.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
		Oid62 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172132));
		Oid63 = Oid62.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		Oid64 = Oid62.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid65 = Oid62.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid66 = Oid62.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
		Oid67 = Oid36.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172573));
		Oid68 = Oid67.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));
		Oid69 = Oid67.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
		Oid70 = Oid67.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
		Oid71 = Oid67.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
	}
}
