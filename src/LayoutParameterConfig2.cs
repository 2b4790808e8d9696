using System.Collections.Generic;

/// <summary>
/// The saved settings of a value (segment) gauge or a label on a predefined page: its limits,
/// coloured ranges and, for a label, the texts shown for its values.
/// </summary>
public sealed class LayoutParameterConfig2 : LayoutParameter
{
    public LayoutParameterConfig2()
    {
    }

    public string Label { get; set; }

    public double MinValue { get; set; }

    public double MaxValue { get; set; }

    public List<RangeDefinition> RangeDefinitions { get; set; }

    public List<ColorItem> ValueDefinitions { get; set; }
}
