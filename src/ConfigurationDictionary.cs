/*
 * Maps names to ValueRange values and keeps an alias table and a table of entries, each a name
 * with an optional target. Key matching is fixed at construction: case-insensitive when
 * StrictParsing is on, ordinal otherwise.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public sealed class ConfigurationDictionary : Dictionary<string, ValueRange>
{
	private sealed class MappedEntry
	{
		internal string Name;

		internal string Target;

		internal MappedEntry(string name)
		{
			Name = name;
			Target = null;
		}

		internal MappedEntry(string name, string target)
		{
			Name = name;
			Target = target;
		}
	}

	/// <summary>
	/// Matches an include line: /include "a.txt" ; note captures a.txt as filename.
	/// </summary>
	internal static Regex ValueRegex = new Regex("^\\s*/include\\s*\"(?<filename>.+)\"\\s*(;.*)*$", RegexOptions.IgnoreCase);

	private static Regex EndRegex = new Regex("^\\s*/end\\s*(?<struct>.+)\\s*(;.*)*$", RegexOptions.IgnoreCase);

	private Dictionary<string, string> aliases = new Dictionary<string, string>();

	private Dictionary<string, MappedEntry> entries = new Dictionary<string, MappedEntry>();

	public ConfigurationDictionary()
		: base((bravelia.ASAP2.Properties.Settings.GetDefaultInstance().StrictParsing ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal))
	{
	}
}
