/*
 * Parses an expression string into an ExpressionNode tree once, in the constructor, and evaluates
 * it on demand against the static Variables table shared by every instance. Parsing is recursive
 * descent with precedence climbing. Parse resets the shared cursor fields text and position,
 * ParseBinary applies the Precedence table, ParseUnary takes a leading sign, and ParsePrimary
 * reads numbers, names and parenthesised groups. The input is lower-cased first, so names reach
 * the tree in lower case.
 */
#pragma warning disable

using System.Collections.Generic;

internal sealed partial class ExpressionParser
{
    /// <summary>
    /// There is one table for all instances, and it is keyed with the default case-sensitive string
    /// comparer.
    /// </summary>
    public static readonly Dictionary<string, double> Variables = new Dictionary<string, double>();

    private readonly ExpressionNode root;

    /// <summary>
    /// A higher number binds tighter, so 1+2*3 parses as 1+(2*3) and a&amp;b+c as a&amp;(b+c). Any
    /// character not listed here ends a binary chain, and Parse then reports it if it is left over.
    /// </summary>
    private static readonly Dictionary<char, int> Precedence = new Dictionary<char, int>()
    {
        { '&', 0 }, { '|', 0 },
        { '~', 1 }, { '#', 1 }, { '-', 1 }, { '+', 1 },
        { '/', 2 }, { '*', 2 },
        { '^', 3 }
    };

    public ExpressionParser(string str)
    {
        // Lower-casing happens before the replacements, and StringBuilder.Replace is
        // case-sensitive, so the search strings must be lower case to match.
        System.Text.StringBuilder sb = new System.Text.StringBuilder(str.ToLowerInvariant());
        // The two replacements run in order, and the second one sees the output of the first.
        sb.Replace(TextTables.Get(801817883), TextTables.Get(873067068));
        sb.Replace(TextTables.Get(1123633758), TextTables.Get(1733008178));
        this.root = Parse(sb.ToString());
    }

    /// <summary>
    /// The value of the expression over the current <see cref="Variables"/>.
    /// </summary>
    public double Value => root.Value;

    public bool IsDefined(string name) => root.IsDefined(name);

    private string text;
    private int position;

    /// <summary>
    /// Parses numbers, variable names, parentheses, the binary operators of the precedence table
    /// ('^' right-associative, the others left) and a leading '+' or '-'. Anything else, or text
    /// left over, throws a <see cref="System.FormatException"/>.
    /// </summary>
    private ExpressionNode Parse(string str)
    {
        // text and position are instance fields shared by every parse method, so Parse must set
        // them before any other method runs.
        text = str;
        position = 0;
        ExpressionNode node = ParseBinary(0);
        SkipSpaces();
        // Leftover text, such as the ')' in a), is an error rather than being ignored.
        if (position < text.Length)
        {
            throw new System.FormatException("Unexpected '" + text[position] + "' at " + position + " in expression: " + text);
        }
        return node;
    }

    private void SkipSpaces()
    {
        while (position < text.Length && char.IsWhiteSpace(text[position]))
        {
            position++;
        }
    }

    private ExpressionNode ParseBinary(int minPrecedence)
    {
        ExpressionNode left = ParseUnary();
        while (true)
        {
            SkipSpaces();
            // Parsing stops at the end of input, at a non-operator, or at an operator that binds
            // looser than this level allows; the caller then takes that operator.
            if (position >= text.Length || !Precedence.TryGetValue(text[position], out int precedence) || precedence < minPrecedence)
            {
                return left;
            }
            char op = text[position++];
            // '^' recurses at its own level, which makes it right-associative: 2^3^2 is 2^(3^2).
            // Other operators recurse one level higher, which makes them left-associative. For
            // 2-3-4, the inner call reads 3 and stops at the second '-' (1 < 2), the loop builds
            // 2-3, and it then builds (2-3)-4.
            ExpressionNode right = ParseBinary(op == '^' ? precedence : precedence + 1);
            left = new ExpressionNode(left, op.ToString(), right);
        }
    }

    private ExpressionNode ParseUnary()
    {
        SkipSpaces();
        // A sign is unary only where an operand is expected; after an operand, ParseBinary treats
        // '-' and '+' as binary.
        if (position < text.Length && (text[position] == '-' || text[position] == '+'))
        {
            string sign = text[position++].ToString();
            // The operand is parsed at '^' level, so only '^' binds tighter than the sign. Thus
            // -2^2 is -(2^2), while -2*3 stops at '*' and becomes (-2)*3.
            return new ExpressionNode(sign, ParseBinary(Precedence['^']));
        }
        return ParsePrimary();
    }

    private ExpressionNode ParsePrimary()
    {
        SkipSpaces();
        if (position >= text.Length)
        {
            throw new System.FormatException("Unexpected end of expression: " + text);
        }
        char c = text[position];
        // A parenthesised group restarts at level 0 and must end in ')'.
        if (c == '(')
        {
            position++;
            ExpressionNode inner = ParseBinary(0);
            SkipSpaces();
            if (position >= text.Length || text[position] != ')')
            {
                throw new System.FormatException("Missing ')' in expression: " + text);
            }
            position++;
            return inner;
        }
        int start = position;
        if (char.IsDigit(c) || c == '.')
        {
            // Digits and dots are taken greedily, so 1.2.3 is a single token, which TryParse then
            // rejects.
            while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.'))
            {
                position++;
            }
            string number = text.Substring(start, position - start);
            // The invariant culture keeps '.' as the decimal point whatever the current culture
            // is.
            if (!double.TryParse(number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value))
            {
                throw new System.FormatException("Bad number '" + number + "' in expression: " + text);
            }
            return new ExpressionNode(value);
        }
        if (char.IsLetter(c) || c == '_')
        {
            // After the first letter or underscore, a name may also hold digits, underscores and
            // dots, so a.b1 is one name.
            while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_' || text[position] == '.'))
            {
                position++;
            }
            return new ExpressionNode(text.Substring(start, position - start));
        }
        // Any other character, such as ')' where an operand is expected, fails here.
        throw new System.FormatException("Unexpected '" + c + "' at " + position + " in expression: " + text);
    }
}
