using System;
using System.Linq;

/// <summary>
/// Checks what the connected unit and its tune are entitled to: features, capabilities and
/// versions. A check passes only when the feature or capability is actually listed or the
/// versions compare so; missing, empty or unreadable data never grants anything.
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
	/// Whether the capabilities hold capability.
	/// </summary>
	public static bool HasCapability(string[] capabilities, string capability)
	{
		return capabilities != null && !string.IsNullOrEmpty(capability) && System.Array.IndexOf(capabilities, capability) >= 0;
	}

	/// <summary>
	/// Whether version is older than reference (both dotted version numbers, such as 1.4.2).
	/// </summary>
	public static bool bbeu(string version, string reference)
	{
		System.Version first;
		System.Version second;
		return TryParse(version, out first) && TryParse(reference, out second) && first < second;
	}

	/// <summary>
	/// Whether version is the same as reference (both dotted version numbers).
	/// </summary>
	public static bool bbew(string version, string reference)
	{
		System.Version first;
		System.Version second;
		return TryParse(version, out first) && TryParse(reference, out second) && first == second;
	}

	private static bool TryParse(string text, out System.Version version)
	{
		version = null;
		if (string.IsNullOrWhiteSpace(text))
		{
			return false;
		}
		text = text.Trim();
		if (text.StartsWith("v", System.StringComparison.OrdinalIgnoreCase))
		{
			text = text.Substring(1);
		}
		if (text.IndexOf('.') < 0)
		{
			text += ".0";
		}
		return System.Version.TryParse(text, out version);
	}
}
