using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// State shared while a description file is parsed: the diagnostics reported so far, and the
/// number reading of the format.
/// </summary>
public class ParserContext
{
	private readonly List<Diagnostic> diagnostics = new List<Diagnostic>();

	public IReadOnlyList<Diagnostic> Diagnostics => diagnostics;

	public void Report(Diagnostic diagnostic)
	{
		diagnostics.Add(diagnostic);
	}

	/// <summary>
	/// Reads a number as the file writes it: invariant culture, decimal or 0x hexadecimal.
	/// </summary>
	public static double ParseDouble(string text)
	{
		text = text.Trim();
		if (text.StartsWith("0x") || text.StartsWith("0X"))
		{
			return ulong.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
		}
		return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
