/*
 * Holds three case-insensitive regular expressions, built once when the type is initialized, from
 * patterns returned by Resources3.
 */
using System.Text.RegularExpressions;

internal static class RegexPatterns
{
	private static Regex firstRegex = new Regex(Resources3.afvu(), RegexOptions.IgnoreCase);

	private static Regex secondRegex = new Regex(Resources3.afvv(), RegexOptions.IgnoreCase);

	private static Regex thirdRegex = new Regex(Resources3.afvw(), RegexOptions.IgnoreCase);
}
