/// <summary>
/// Texts and line patterns of the file formats: the DBC grammar that Database's parser reads
/// through the numbered groups of each pattern.
/// </summary>
internal static class Resources3
{
	// DBC: bodies follow the keyword, trimmed of spaces, tabs and colons.
	internal static string MessagePattern() => @"^(\d+)\s+(\w+)\s*:\s*(\d+)\s+(\w+)";

	internal static string SignalPattern() => @"(\w+)\s*:\s*(\d+)\|(\d+)@(\d)([+-])\s*\(\s*([^,\s]+)\s*,\s*([^)\s]+)\s*\)\s*\[\s*([^|\s]+)\s*\|\s*([^\]\s]+)\s*\]\s*""([^""]*)""";

	internal static string ValueDescriptionPattern() => @"(-?\d+)\s+""([^""]*)""";

	internal static string EnvironmentVariablePattern() => @"^(\w+)\s*:\s*(\d+)\s*\[\s*([^|\s]+)\s*\|\s*([^\]\s]+)\s*\]\s*""([^""]*)""\s+(\S+)\s+(\d+)\s+(\w+)";

	internal static string EnvironmentCommentPattern() => @"^EV_\s+(\w+)\s*";

	internal static string AttributeValuePattern() => @"^""(\w+)""\s*";

	internal static string AttributeDefinitionPattern() => @"""(\w+)""\s+(INT|HEX|FLOAT|STRING|ENUM)\b\s*";

	internal static string AttributeDefaultPattern() => @"^""(\w+)""\s+(""[^""]*""|[^;\s]+)";

	internal static string SignalGroupPattern() => @"^(\d+)\s+(\w+)\s+(\d+)\s*:";

	internal static string MessageCommentPattern() => @"^BO_\s+(\d+)\s*";

	internal static string NodeCommentPattern() => @"^BU_\s+(\w+)\s*";

	internal static string AuxiliaryPattern() => @"^(\w+)\s*:\s*(.*)$";

	internal static string SignalCommentPattern() => @"^SG_\s+(\d+)\s+(\w+)\s*";

	internal static string SignalValuePattern() => @"^(\d+)\s+(\w+)";

	internal static string SignalValueTypePattern() => @"^(\d+)\s+(\w+)\s*:?\s*([0-3])";

	internal static string NodeReferencePattern() => @"^BU_\s+(\w+)\s*";

	internal static string MessageReferencePattern() => @"^BO_\s+(\d+)\s*";

	internal static string SignalReferencePattern() => @"^SG_\s+(\d+)\s+(\w+)\s*";

	internal static string EnvironmentReferencePattern() => @"^EV_\s+(\w+)\s*";

	internal static string RangePattern() => @"([-+]?[\d.]+(?:[eE][-+]?\d+)?)\s+([-+]?[\d.]+(?:[eE][-+]?\d+)?)";

	internal static string EnumValuePattern() => @"""([^""]*)""";

	internal static string DuplicateNameMessage() => "The name is already in use.";

	internal static string DivisorIsZero() => "The divisor of the conversion is zero.";

	internal static string CoefficientsFormat() => "{0} {1} {2} {3} {4} {5}";

	internal static string InvalidFormatMessage() => "The text is not in a valid format.";
}
