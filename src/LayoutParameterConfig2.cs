using System.Collections.Generic;

/// <summary>
/// Saved settings of a value gauge or label ("PredefinedParameterValueGauge"): its scale, the
/// coloured ranges and the colours given to single values.
/// </summary>
public sealed class LayoutParameterConfig2 : LayoutParameter
{
    public string Label { get; set; }

    public double MinValue { get; set; }

    public double MaxValue { get; set; }

    public List<RangeDefinition> RangeDefinitions { get; set; }

    public List<ColorItem> ValueDefinitions { get; set; }
}
