using System.Collections.Generic;

/// <summary>
/// Saved settings of a dial gauge ("PredefinedParameterDialGauge"): its scale, its arc and the
/// coloured ranges along it.
/// </summary>
public sealed class LayoutParameterConfig4 : LayoutParameter
{
    public string Label { get; set; }

    public double MinValue { get; set; }

    public double MaxValue { get; set; }

    public int DivisionCount { get; set; }

    public double DivisionFactor { get; set; }

    public int ArcStart { get; set; }

    public int ArcSweep { get; set; }

    public List<RangeDefinition> RangeDefinitions { get; set; }
}
