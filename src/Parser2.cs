/// <summary>
/// Reads the operator and function names of expressions; an unknown name gives <see cref="Sign.None"/>.
/// </summary>
internal static class Parser2
{
    /// <summary>
    /// A binary operator: the characters of <see cref="ExpressionParser"/>'s precedence table,
    /// where '#' is greater-than and '~' less-than, and '=' for equality.
    /// </summary>
    public static Sign abbu(string text)
    {
        switch (text)
        {
            case "&": return Sign.And;
            case "|": return Sign.Or;
            case "+": return Sign.Add;
            case "-": return Sign.Subtract;
            case "*": return Sign.Multiply;
            case "/": return Sign.Divide;
            case "^": return Sign.Power;
            case "#": return Sign.Greater;
            case "~": return Sign.Less;
            case "=": return Sign.Equal;
            default: return Sign.None;
        }
    }

    /// <summary>
    /// A unary sign.
    /// </summary>
    public static Sign ParseSign(string text)
    {
        switch (text)
        {
            case "+": return Sign.Plus;
            case "-": return Sign.Minus;
            default: return Sign.None;
        }
    }

    /// <summary>
    /// A function name (case-insensitive); "+" and "-" are the identity and negation.
    /// </summary>
    public static Sign ParseFunction(string name)
    {
        switch (name?.ToLowerInvariant())
        {
            case "+": return Sign.Plus;
            case "-": return Sign.Negate;
            case "abs": return Sign.Abs;
            case "sqrt": return Sign.Sqrt;
            case "round": return Sign.Round;
            case "ceiling": return Sign.Ceiling;
            case "floor": return Sign.Floor;
            case "log": return Sign.Log;
            case "log10": return Sign.Log10;
            case "sin": return Sign.Sin;
            case "cos": return Sign.Cos;
            case "tan": return Sign.Tan;
            case "asin": return Sign.Asin;
            case "acos": return Sign.Acos;
            case "atan": return Sign.Atan;
            default: return Sign.None;
        }
    }
}
