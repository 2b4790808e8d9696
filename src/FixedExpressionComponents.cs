using System.Collections.Generic;

/// <summary>
/// The fixed parts of the virtual-measurement expressions: the math functions an expression may
/// call (MathFunctionExpression), by name.
/// </summary>
internal static class FixedExpressionComponents
{
	public static readonly Dictionary<string, string> MathFunctions = new Dictionary<string, string>
	{
		{ "abs", "Absolute value" },
		{ "sqrt", "Square root" },
		{ "round", "Round to nearest" },
		{ "ceiling", "Round up" },
		{ "floor", "Round down" },
		{ "log", "Natural logarithm" },
		{ "log10", "Base-10 logarithm" },
		{ "sin", "Sine" },
		{ "cos", "Cosine" },
		{ "tan", "Tangent" },
		{ "asin", "Arc sine" },
		{ "acos", "Arc cosine" },
		{ "atan", "Arc tangent" },
	};
}
