using System;
using System.Linq;

/// <summary>
/// Checks what the connected unit and its tune are entitled to. A check passes only when the
/// feature is actually listed; missing or empty data never grants anything.
/// </summary>
internal static class EcuAccessChecker
{
	static readonly char[] Separators = new char[] { ',', ';', '|', ' ', '\t', '\r', '\n' };

	/// <summary>
	/// True when the feature list (as the tune stores it, separated by commas, semicolons, bars
	/// or white space) names the feature exactly.
	/// </summary>
	public static bool CheckFeature(string features, string feature)
	{
		if (string.IsNullOrWhiteSpace(features) || string.IsNullOrWhiteSpace(feature))
		{
			return false;
		}
		return features.Split(Separators, StringSplitOptions.RemoveEmptyEntries).Contains(feature.Trim(), StringComparer.Ordinal);
	}

	/// <summary>
	/// True when the unit's capability list (in the same form as a feature list) names the
	/// capability exactly.
	/// </summary>
	public static bool HasCapability(string capabilities, string capability)
	{
		return CheckFeature(capabilities, capability);
	}

	/// <summary>
	/// True when version is newer than reference. Versions are compared by their runs of digits,
	/// in order (so 1.10 is newer than 1.9); where the digits agree, the longer text is newer.
	/// Missing versions are never newer.
	/// </summary>
	public static bool bbeu(string version, string reference)
	{
		if (string.IsNullOrWhiteSpace(version) || string.IsNullOrWhiteSpace(reference))
		{
			return false;
		}
		long[] a = VersionNumbers(version);
		long[] b = VersionNumbers(reference);
		for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
		{
			if (a[i] != b[i])
			{
				return a[i] > b[i];
			}
		}
		if (a.Length != b.Length)
		{
			return a.Length > b.Length;
		}
		return string.CompareOrdinal(version.Trim(), reference.Trim()) > 0;
	}

	/// <summary>
	/// True when both texts name the same thing, ignoring case and surrounding white space.
	/// Missing texts never match.
	/// </summary>
	public static bool bbew(string value, string reference)
	{
		if (string.IsNullOrWhiteSpace(value) || string.IsNullOrWhiteSpace(reference))
		{
			return false;
		}
		return string.Equals(value.Trim(), reference.Trim(), StringComparison.OrdinalIgnoreCase);
	}

	private static long[] VersionNumbers(string version)
	{
		return System.Text.RegularExpressions.Regex.Matches(version, "[0-9]+")
			.Select(m => long.TryParse(m.Value, out long n) ? n : long.MaxValue)
			.ToArray();
	}
}
