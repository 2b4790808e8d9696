/*
 * A layout parameter with a label, minimum and maximum values, and a list of range definitions.
 */
using System.Collections.Generic;

public sealed class PredefinedRangeConfig : LayoutParameter
{
    public string Label { get; set; }

    public double MinValue { get; set; }

    public double MaxValue { get; set; }

    public List<RangeDefinition> RangeDefinitions { get; set; }
}
