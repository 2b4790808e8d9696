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
}
