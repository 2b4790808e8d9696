/*
 * Holds one Regex, built once from a TextTables pattern when the class is first used.
 */
using System.Text.RegularExpressions;

internal static class TextPatterns
{
    private static readonly Regex pattern = new Regex(TextTables.wfg(438982920));
}
