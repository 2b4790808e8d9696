#pragma warning disable

using System.Collections.Generic;

internal sealed partial class ExpressionParser
{
    /// <summary>
    /// Shared by every parser instance and not synchronised.
    /// </summary>
    public static readonly Dictionary<string, double> Variables = new Dictionary<string, double>();

    private readonly ExpressionNode root;

    /// <summary>
    /// Higher numbers bind tighter; '^' at 3 binds tightest and '&amp;' and '|' at 0 bind loosest.
    /// </summary>
    private static readonly Dictionary<char, int> Precedence = new Dictionary<char, int>()
    {
        { '&', 0 }, { '|', 0 },
        { '~', 1 }, { '#', 1 }, { '-', 1 }, { '+', 1 },
        { '/', 2 }, { '*', 2 },
        { '^', 3 }
    };

    /// <summary>
    /// Input is lower-cased with the invariant culture before the replacements, so they only need
    /// lower-case patterns.
    /// </summary>
    public ExpressionParser(string str)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(str.ToLowerInvariant());
        sb.Replace(TextTables.Get(801817883), TextTables.Get(873067068));
        sb.Replace(TextTables.Get(1123633758), TextTables.Get(1733008178));
        this.root = Parse(sb.ToString());
    }
}
